/*
 * Keeps one object that holds every AudioSource, and lets callers play or stop them by a Sound
 * value instead of holding references. Callers reach it through GetInstance, which finds the
 * scene's SoundManager on first use and caches it. Start marks it to survive scene loads, so the
 * cached reference keeps pointing at a live object. Play maps each value to its source, StopSound
 * stops that source, and the two StopAll methods silence either everything or only the alien set.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager INSTANCE;
    /// <summary>
    /// Sources are assigned in the Inspector; any one left unassigned throws when its Sound is
    /// played or stopped.
    /// </summary>
    public AudioSource Rain, Thunder1, Thunder2, Thunder3, MenusBG, BGMusic2, Complete, SillyLaugh, coin, CrowdPanic, ZoomOn, ZoomIn, ZoomOff, HitImpact, PartsScatter, typeSound, ButtonPress, FireSound, CrowdCheer, HoverStart, Hover, HoverStop, CheckPoint;
    public AudioSource Alien_FireLong, alien_idle, Alien_Teleport, alien_while_keeping_hostage, Photon_shots_with_ricochets, ufo_takeoff_flying_away;
    public AudioSource alien_death_1, alien_death_2;

    /// <summary>
    /// THUNDER stands for three sources chosen at random; typeSound has no value, so only
    /// StopAllSounds reaches it.
    /// </summary>
    public enum Sound
    {
        RAIN,
        THUNDER,
        MENU_BG,
        COMPLETE,
        BG_MUSIC2,
        SILLYLAUGH,
        COIN,
        PANIC,
        ZOOMON,
        ZOOMIN,
        ZOOMOFF,
        HITIMPACT,
        PARTSSCATTER,
        ButtonPress,
        FireSound,
        CROWDCHEER,
        HOVERSTART,
        HOVER,
        HOVERSTOP,
        CHECKPOINT,
        ALIEN_FIRELONG,
        ALIEN_IDLE,
        ALIEN_TELEPORT,
        ALIEN_KEEPING_HOSTAGE,
        PHOTON_SHOTS_WITH_RICOCHETS,
        UFO_TAKEOFF_FLYING_AWAY,
        ALIEN_DEATH_1,
        ALIEN_DEATH_2
    }

    /// <summary>
    /// The field is filled on first use rather than in Start, so a call with no SoundManager in the
    /// loaded scenes returns null. Unity's overloaded null check also treats a destroyed manager as
    /// null, which triggers a fresh search.
    /// </summary>
    public static SoundManager GetInstance()
    {
        if (INSTANCE == null)
        {
            INSTANCE = FindObjectOfType<SoundManager>();
        }
        return INSTANCE;
    }

    /// <summary>
    /// DontDestroyOnLoad keeps the manager and its sources alive, so playing sounds continue across
    /// scene changes; Unity applies this only to root objects.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }


    /// <summary>
    /// There are two behaviours here. MENU_BG through ZOOMOFF check isPlaying and leave a playing
    /// source alone, so calling every frame does not restart them. The rest call Play
    /// unconditionally, which restarts the clip if it is already playing.
    /// </summary>
    public void Play(Sound sound)
    {
        switch (sound)
        {
            case Sound.RAIN:
                Rain.Play();
                break;
            case Sound.THUNDER:
                // Integer Random.Range excludes the upper bound, giving 1 to 9; r % 3 splits these
                // into three groups of three (3,6,9 → Thunder1; 1,4,7 → Thunder2; 2,5,8 →
                // Thunder3), so each clip has a 1/3 chance.
                int r = Random.Range(1, 10);
                if (r % 3 == 0)
                    Thunder1.Play();
                else if (r % 3 == 1)
                    Thunder2.Play();
                else if (r % 3 == 2)
                    Thunder3.Play();
                break;
            case Sound.MENU_BG:
                if (!MenusBG.isPlaying)
                    MenusBG.Play();
                break;
            case Sound.BG_MUSIC2:
                if (!BGMusic2.isPlaying)
                    BGMusic2.Play();
                break;
            case Sound.COMPLETE:
                if (!Complete.isPlaying)
                    Complete.Play();
                break;
            case Sound.SILLYLAUGH:
                if (!SillyLaugh.isPlaying)
                    SillyLaugh.Play();
                break;
            case Sound.COIN:
                if (!coin.isPlaying)
                    coin.Play();
                break;
            case Sound.PANIC:
                if (!CrowdPanic.isPlaying)
                    CrowdPanic.Play();
                break;
            case Sound.ZOOMON:
                if (!ZoomOn.isPlaying)
                    ZoomOn.Play();
                break;
            case Sound.ZOOMIN:
                if (!ZoomIn.isPlaying)
                    ZoomIn.Play();
                break;
            case Sound.ZOOMOFF:
                if (!ZoomOff.isPlaying)
                    ZoomOff.Play();
                break;
            case Sound.HITIMPACT:
                // From here on there is no isPlaying guard, so overlapping calls restart the clip
                // instead of layering a second copy.
                HitImpact.Play();
                break;
            case Sound.PARTSSCATTER:
                PartsScatter.Play();
                break;
            case Sound.ButtonPress:
                ButtonPress.Play();
                break;
            case Sound.FireSound:
                FireSound.Play();
                break;
            case Sound.CROWDCHEER:
                CrowdCheer.Play();
                break;
            case Sound.HOVERSTART:
                HoverStart.Play();
                break;
            case Sound.HOVER:
                Hover.Play();
                break;
            case Sound.HOVERSTOP:
                HoverStop.Play();
                break;
            case Sound.CHECKPOINT:
                CheckPoint.Play();
                break;
            case Sound.ALIEN_DEATH_1:
                alien_death_1.Play();
                break;
            case Sound.ALIEN_DEATH_2:
                alien_death_2.Play(); break;
            case Sound.ALIEN_FIRELONG:
                Alien_FireLong.Play(); break;
            case Sound.ALIEN_IDLE:
                alien_idle.Play(); break;
            case Sound.ALIEN_KEEPING_HOSTAGE:
                alien_while_keeping_hostage.Play(); break;
            case Sound.ALIEN_TELEPORT:
                Alien_Teleport.Play(); break;
            case Sound.UFO_TAKEOFF_FLYING_AWAY:
                ufo_takeoff_flying_away.Play(); break;
            case Sound.PHOTON_SHOTS_WITH_RICOCHETS:
                Photon_shots_with_ricochets.Play(); break;
        }
    }


    /// <summary>
    /// Stops the source for the given value immediately; stopping a source that is not playing has
    /// no effect.
    /// </summary>
    public void StopSound(Sound sound)
    {
        switch (sound)
        {
            case Sound.RAIN:
                Rain.Stop();
                break;
            case Sound.THUNDER:
                int r = Random.Range(1, 10);
                if (r % 3 == 0)
                    Thunder1.Stop();
                else if (r % 3 == 1)
                    Thunder2.Stop();
                else if (r % 3 == 2)
                    Thunder3.Stop();
                break;
            case Sound.MENU_BG:
                MenusBG.Stop();
                break;
            case Sound.COMPLETE:
                Complete.Stop();
                break;
            case Sound.BG_MUSIC2:
                BGMusic2.Stop();
                break;
            case Sound.SILLYLAUGH:
                SillyLaugh.Stop();
                break;
            case Sound.COIN:
                coin.Stop();
                break;
            case Sound.PANIC:
                CrowdPanic.Stop();
                break;
            case Sound.ZOOMON:
                ZoomOn.Stop();
                break;
            case Sound.ZOOMIN:
                ZoomIn.Stop();
                break;
            case Sound.ZOOMOFF:
                ZoomOff.Stop();
                break;
            case Sound.HITIMPACT:
                HitImpact.Stop();
                break;
            case Sound.PARTSSCATTER:
                PartsScatter.Stop();
                break;
            case Sound.ButtonPress:
                ButtonPress.Stop();
                break;
            case Sound.FireSound:
                FireSound.Stop();
                break;
            case Sound.CROWDCHEER:
                CrowdCheer.Stop();
                break;
            case Sound.HOVERSTART:
                HoverStart.Stop();
                break;
            case Sound.HOVER:
                Hover.Stop();
                break;
            case Sound.HOVERSTOP:
                HoverStop.Stop();
                break;
            case Sound.CHECKPOINT:
                CheckPoint.Stop();
                break;
            case Sound.ALIEN_DEATH_1:
                alien_death_1.Stop();
                break;
            case Sound.ALIEN_DEATH_2:
                alien_death_2.Stop(); break;
            case Sound.ALIEN_FIRELONG:
                Alien_FireLong.Stop(); break;
            case Sound.ALIEN_IDLE:
                alien_idle.Stop(); break;
            case Sound.ALIEN_KEEPING_HOSTAGE:
                alien_while_keeping_hostage.Stop(); break;
            case Sound.ALIEN_TELEPORT:
                Alien_Teleport.Stop(); break;
            case Sound.UFO_TAKEOFF_FLYING_AWAY:
                ufo_takeoff_flying_away.Stop(); break;
            case Sound.PHOTON_SHOTS_WITH_RICOCHETS:
                Photon_shots_with_ricochets.Stop(); break;
        }
    }

    /// <summary>
    /// Stops every source field, including typeSound, which Play cannot start. An unassigned field
    /// throws partway through and leaves the sources listed after it still playing.
    /// </summary>
    public void StopAllSounds()
    {
        Rain.Stop();
        Thunder1.Stop();
        Thunder2.Stop();
        Thunder3.Stop();
        MenusBG.Stop();
        Complete.Stop();
        BGMusic2.Stop();
        SillyLaugh.Stop();
        coin.Stop();
        CrowdPanic.Stop();
        ZoomOn.Stop();
        ZoomIn.Stop();
        ZoomOff.Stop();
        ButtonPress.Stop();
        HitImpact.Stop(); PartsScatter.Stop(); typeSound.Stop(); FireSound.Stop();
        HoverStart.Stop(); Hover.Stop(); HoverStop.Stop();
        CrowdCheer.Stop();
        CheckPoint.Stop();
        alien_death_1.Stop();
        alien_death_2.Stop();
        Alien_FireLong.Stop(); alien_idle.Stop(); Alien_Teleport.Stop();
        alien_while_keeping_hostage.Stop();
        Photon_shots_with_ricochets.Stop();
        ufo_takeoff_flying_away.Stop();
    }

    /// <summary>
    /// Stops only the eight alien and UFO sources and leaves every other source as it is.
    /// </summary>
    public void StopAllAlienAnimationSounds()
    {
        alien_death_1.Stop();
        alien_death_2.Stop();
        Alien_FireLong.Stop(); alien_idle.Stop(); Alien_Teleport.Stop();
        alien_while_keeping_hostage.Stop();
        Photon_shots_with_ricochets.Stop();
        ufo_takeoff_flying_away.Stop();

    }
}
