// Stand-in for the voice-chat asset's talk controller (a microphone device can't be had here):
// val is true while the player talks.
using UnityEngine;

public class DefaultTalkController : MonoBehaviour
{
	public bool val;
}
