using System.Collections.Generic;
using UnityEngine;

public class AudioManager : OutputElementScript
{
    public AudioSource source;
    public AudioClip[] audioClips;
    public Dictionary<Manager.SEASON_STATES, AudioClip> audios;

    // Use this for initialization
    void Start()
    {
        // Vetor de efeitos
        audios = new Dictionary<Manager.SEASON_STATES, AudioClip>();

        audios.Add(Manager.SEASON_STATES.INVERNO, audioClips[3]);
        audios.Add(Manager.SEASON_STATES.OUTONO, audioClips[0]);
        audios.Add(Manager.SEASON_STATES.PRIMAVERA, audioClips[1]);
        audios.Add(Manager.SEASON_STATES.VERAO, audioClips[2]);
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void play(Manager.SEASON_STATES season)
    {
        // Procura o efeito requisitado no dicionario acima e o toca
        if (source.isPlaying)
            source.Stop();
        source.clip = audios[season];
        source.Play();
    }
}
