// The engine's part of the start: makes the objects that the game's scenes hold, each script on its
// own named object with the fields the scene would set, and does the start's commands (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class GameScene
{
	/// <summary>Makes the game's objects switched off, then switches them on, as loading a scene does,
	/// and runs the first frame.</summary>
	public static void Build()
	{
		EngineLoop.Clear();
		PhotonNetwork.Disconnect();
		PhotonNetwork.rooms.Clear();

		var demo = Add<RCC_PhotonDemo>("Demo");
		Add<CarPanel>("CarPanel", c => c.PD = demo);
		var shop = Add<SelectCarJob>("Shop", s => s.rccpd = demo);
		for (var i = 1; i <= 13; i++)
			typeof(SelectCarJob).GetField("cena" + i).SetValue(shop, (ObscuredInt)(i * 1000));
		shop.panelerror.SetActive(false);

		Add<Garage>("Garage", g => g.colorS = "colorcar");
		var car = Make("Car");
		car.tag = "ismine";
		car.AddComponent<Collider>();
		car.AddComponent<DefaultTalkController>();
		var controller = car.AddComponent<RCC_CarControllerV3>();
		var lights = car.AddComponent<RCC_Light>();
		var skript = Add<SkriptCar>("Car", s => s.colorS = "colorcar");
		var dps = Add<DPS>("Car", d => { d.sk = skript; d.rcc = controller; });
		Make("Car/body").AddComponent<Renderer>().material = dps.matcar;
		var brake = Add<Air_brake>("Car/brake", a => a.AirbrakeSound = Make("Car/AirbrakeSound").AddComponent<AudioSource>());
		brake.gameObject.SetActive(false);
		Add<Air_brakeOn>("Car/Air_brakeOn", a => { a.rccl = lights; a.brackO = brake.gameObject; });
		Add<Fonar>("Car/Fonar");
		Make("Bot").AddComponent<Collider>();
		Make("Taxi").AddComponent<Collider>().gameObject.tag = "Taxipoisk";
		Add<EnterGarage>("EnterGarage").panel.SetActive(false);
		Add<EnterGarageOffline>("EnterGarageOffline").panel.SetActive(false);

		var camera = Make("Camera");
		camera.AddComponent<RCC_Camera>().playerCar = controller;
		var settings = Add<Settings>("Settings", s =>
		{
			s.camera = camera.AddComponent<Camera>();
			s.buttonCar = Make("Controls").AddComponent<RCC_MobileButtons>();
			s.traffic = Make("Traffic");
		});
		settings.MySlider.onValueChanged.AddListener(value => settings.volumeF());
		Add<CollisionOnOff>("CollisionOnOff");
		Add<FPSCounter>("FPSCounter");
		Make("AnimatedTextureUV").AddComponent<Renderer>();
		Add<AnimatedTextureUV>("AnimatedTextureUV");
		Add<SpawnUIPrefab>("SpawnUIPrefab", s => s.UI = Make("Prefabs/UI"));
		Add<Stolknoveniy>("Stolknoveniy");

		var entry = Make("Prefabs/Room");
		entry.AddComponent<Text>();
		var comnata = Add<sozdanie_comnati>("Prefabs/Room");
		foreach (var marker in new[] { comnata.v1, comnata.v2, comnata.v3 })
			marker.SetActive(false);
		Make("Prefabs/VoiceName").AddComponent<Text>();
		var menu = Add<RCC_PhotonManager>("Menu", m => m.roomPrefab = entry);
		Add<RoomList>("RoomList", r => r.menu = menu);
		Add<pogoda>("MAIN");
		Filter("NameFilter", f => f.filtrName = true).onValueChanged.AddListener(name => PhotonNetwork.playerName = name);
		Add<RoomScene>("Network");

		foreach (var top in SceneManager.GetActiveScene().GetRootGameObjects())
			top.SetActive(top.name != "Prefabs");
		EngineLoop.Frame();
	}

	/// <summary>Makes the objects of the room's scene, once a room is joined.</summary>
	public static void BuildRoom()
	{
		var chat = Add<InRoomChat>("Room/InRoomChat", c => c.GetComponent<PhotonView>().viewID = 1);
		chat.textob.SetActive(false);
		Filter("Room/FiltrChat", f => f.filtrChat = true).onValueChanged.AddListener(chat.SetText);
		Add<SpisokOnline>("Room/SpisokOnline", s =>
		{
			s.gameObject.AddComponent<PhotonView>().viewID = 2;
			s.NM = Get("Menu").GetComponent<RCC_PhotonManager>();
			s.Timer = 0;
		});
		Add<VoiceDown>("Room/VoiceDown", v =>
		{
			v.GetComponent<PhotonView>().viewID = 3;
			v.rcccam = Get("Camera").GetComponent<RCC_Camera>();
			v.sampleButton = Get("Prefabs/VoiceName");
		});
		Get("Room").SetActive(true);
	}

	/// <summary>A word filter whose input field the player types into; texto shows the field's text.</summary>
	static InputField Filter(string path, Action<FiltrChat> setup)
	{
		var filter = Add(path, setup);
		filter.message.textComponent = filter.texto;
		return filter.message;
	}

	/// <summary>Adds the script to the object at path; each of its object fields that setup leaves
	/// empty gets a child (or a material, a texture) named after the field.</summary>
	static T Add<T>(string path, Action<T> setup = null) where T : Component
	{
		var script = Make(path).AddComponent<T>();
		setup?.Invoke(script);
		foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var type = field.FieldType;
			if (!typeof(Object).IsAssignableFrom(type) || field.GetValue(script) != null)
				continue;
			var child = path + "/" + field.Name;
			field.SetValue(script, type == typeof(GameObject) ? Make(child)
				: type == typeof(RectTransform) ? Make(child).transform
				: typeof(Component).IsAssignableFrom(type) ? Make(child).AddComponent(type)
				: (Object)Activator.CreateInstance(type));
			((Object)field.GetValue(script)).name = field.Name;
		}
		return script;
	}

	/// <summary>The object at path, made if it isn't there; a new top object starts switched off.</summary>
	public static GameObject Make(string path)
	{
		var made = Get(path);
		if (made != null)
			return made;
		var slash = path.LastIndexOf('/');
		made = new GameObject(path.Substring(slash + 1));
		if (slash < 0)
			made.SetActive(false);
		else
			made.transform.SetParent(Make(path.Substring(0, slash)).transform, false);
		return made;
	}

	/// <summary>The object at a path of names from a top object, such as Shop/but1, or null.</summary>
	public static GameObject Get(string path)
	{
		var names = path.Split('/');
		var found = SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(g => g.name == names[0]);
		foreach (var name in names.Skip(1))
			found = found == null ? null : Enumerable.Range(0, found.transform.childCount)
				.Select(i => found.transform.GetChild(i).gameObject).FirstOrDefault(g => g.name == name);
		return found;
	}

	/// <summary>Does one command of the start; false when the line can't be read.</summary>
	public static bool Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var target = words.Length > 1 ? Get(words[1]) : null;
		string Rest(int from) => string.Join(" ", words.Skip(from));
		try
		{
			switch (words[0])
			{
				case "wait" when words.Length == 2:
					EngineLoop.Run(double.Parse(words[1], CultureInfo.InvariantCulture));
					return true;
				case "call" when target != null && words.Length >= 3:
					target.SendMessage(words[2], words.Length > 3 ? Rest(3) : null);
					return true;
				case "click" when target?.GetComponent<Button>() != null:
					target.GetComponent<Button>().onClick.Invoke();
					return true;
				case "set" when target != null && words.Length >= 4:
					return Set(target, words[2], Rest(3));
				case "enter" or "exit" when target != null && words.Length == 3 && Get(words[2])?.GetComponent<Collider>() is Collider other:
					target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
					return true;
				case "room" when words.Length >= 4:
					PhotonNetwork.rooms.Add(new Room(words[1], int.Parse(words[2]), words.Skip(4).ToArray()) { customProperties = { ["regim"] = int.Parse(words[3]) } });
					return true;
				case "show" when target != null:
					Console.WriteLine(FormattableString.Invariant($"time {Time.time:0.##} s, quality {QualitySettings.currentLevel}, shadows {QualitySettings.shadows}, volume {AudioListener.volume}"));
					Show(target, "");
					return true;
			}
		}
		catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
		{
		}
		return false;
	}

	static bool Set(GameObject target, string member, string value)
	{
		foreach (var script in target.GetComponents<Component>())
		{
			var field = script.GetType().GetField(member);
			var property = script.GetType().GetProperty(member);
			var type = field?.FieldType ?? (property?.CanWrite == true ? property.PropertyType : null);
			if (type == null)
				continue;
			var converted = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			if (field != null)
				field.SetValue(script, converted);
			else
				property.SetValue(script, converted);
			return true;
		}
		return false;
	}

	static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

	/// <summary>Prints the object and its children: name, on or off, tag, layer, and each component's
	/// public values.</summary>
	static void Show(GameObject shown, string indent)
	{
		Console.WriteLine(indent + shown.name + (shown.activeSelf ? " on" : " off")
			+ (shown.tag == "Untagged" ? "" : " tag=" + shown.tag) + (shown.layer == 0 ? "" : " layer=" + shown.layer));
		foreach (var script in shown.GetComponents<Component>())
		{
			var values = script.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => !engineBases.Contains(m.DeclaringType) && (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0))
				.Select(m => (m.Name, value: m is FieldInfo f ? f.GetValue(script) : ((PropertyInfo)m).GetValue(script)))
				.Where(v => v.value is Material || v.value != null && !(v.value is Object) && v.value.ToString() != v.value.GetType().ToString())
				.Select(v => v.Name + "=" + (v.value is string s ? "\"" + s.Replace("\n", "\\n") + "\"" : Convert.ToString(v.value, CultureInfo.InvariantCulture)));
			Console.WriteLine(indent + "  " + script.GetType().Name + (script is Behaviour { enabled: false } ? " (disabled)" : "") + ": " + string.Join(" ", values));
		}
		for (var i = 0; i < shown.transform.childCount; i++)
			Show(shown.transform.GetChild(i).gameObject, indent + "  ");
	}
}

/// <summary>Loads the room's objects when a room is joined and unloads them when the player is
/// disconnected, as loading the room's scene would.</summary>
public class RoomScene : MonoBehaviour
{
	void OnJoinedRoom() => GameScene.BuildRoom();
	void OnDisconnectedFromPhoton() => Destroy(GameScene.Get("Room"));
}
