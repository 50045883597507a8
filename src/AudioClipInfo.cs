/*
 * Pairs an AudioClipID value with an AudioClip, serializable so it can be edited in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class AudioClipInfo
{
    public AudioClipID audioClipID;
    public AudioClip audioClip;
}
