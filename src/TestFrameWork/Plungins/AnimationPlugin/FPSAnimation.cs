/*
 * Wraps a Unity Animation component given through SetAnimation. Every call does nothing, or
 * returns null or an empty name, while no component is set. Play and CrossFade first snap any
 * running recorded clip to its last frame through Jump2End. They then start the requested clip and
 * store it in the component's clip field, which Jump2End and curAniName read. PlayQueued and
 * CrossFadeQueued pass straight to the component and leave that field unchanged.
 */
using UnityEngine;

public class FPSAnimation
{
    Animation m_kAni = null;

    public void SetAnimation(Animation ani)
    {
        m_kAni = ani;
    }

    public void AddClip(AnimationClip clip, string name)
    {
        if (m_kAni == null)
            return;

        m_kAni.AddClip(clip, name);
    }


    public AnimationClip GetClip(string name)
    {
        if (m_kAni == null)
        {
            return null;
        }
        return m_kAni.GetClip(name);
    }

    public void Play(string name)
    {
        if (m_kAni == null)
            return;

        if (m_kAni.isPlaying && m_kAni.clip != null)
        {
            Jump2End();
        }
        m_kAni.Play(name);
        // Records the started clip so a later Jump2End knows what to finish and curAniName can
        // report it. If name is unknown, GetClip returns null and nothing is recorded.
        m_kAni.clip = m_kAni.GetClip(name);
    }
    
    public void CrossFade(string name, float transitionDuration = 0.2f )
    {
        if (m_kAni == null)
            return;

        if (m_kAni.isPlaying && m_kAni.clip != null)
        {
            Jump2End();
        }

        m_kAni.CrossFade(name, transitionDuration);
        m_kAni.clip = m_kAni.GetClip(name);
    }

    public void PlayQueued(string animation, QueueMode queue) 
    {
        if (m_kAni == null)
            return;
       
        m_kAni.PlayQueued(animation, queue);
    }

    public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue) 
    {
        if (m_kAni == null)
            return;
      
        m_kAni.CrossFadeQueued(animation, fadeLength, queue);
    }
    

    public void Stop()
    {
        if (m_kAni != null)
        {
            m_kAni.Stop();
        }
    }

    public void Jump2End()
    {
        if (m_kAni != null && m_kAni.clip != null)
        {
            // Sampling at normalizedTime 1 applies the clip's final pose. The time is then reset
            // to 0 and the clip cleared before stopping, so the object keeps the end pose and
            // curAniName returns an empty string afterwards.
            m_kAni[m_kAni.clip.name].normalizedTime = 1f;
            m_kAni.Sample();
            m_kAni[m_kAni.clip.name].normalizedTime = 0f;
            m_kAni.clip = null;
            m_kAni.Stop();
        }

    }

    public string curAniName
    {
        get
        {
            if (m_kAni != null && m_kAni.clip != null)
            {
                return m_kAni.clip.name;
            }
            return "";
        }
    }
}
