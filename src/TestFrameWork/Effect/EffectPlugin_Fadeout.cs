/*
 * Fades an effect's material tint alpha from a starting value down to zero, then hides the
 * renderer. Awake caches the renderer's own material and its color with alpha set to zero. Play
 * restores the starting alpha, gives the object a random spin around Z and shows the renderer.
 * Update lowers alpha each frame and writes the color back to the material. Once alpha is zero it
 * turns the renderer off if autoDeactive is set.
 */
using UnityEngine;

namespace fps.game
{
    public class EffectPlugin_Fadeout : MonoBehaviour
    {
        public float fadeSpeed = 5f;
        public float initAlpha = 0.5f;
        public string colorPropertyName = "_TintColor";
        public bool autoDeactive = true;

        Material _material;
        Color _colorMaterial;
        GameObject m_go;
        Renderer m_renderer;

        void Awake()
        {
            m_go = this.gameObject;
            m_renderer = m_go.GetComponent<Renderer>();
            _material = m_renderer.material;

            if (_material.HasProperty(colorPropertyName))
            {
                _colorMaterial = _material.GetColor(colorPropertyName);
                _colorMaterial.a = 0f;
            }
        }

        public void Play()
        {
            _colorMaterial.a = initAlpha;
            transform.Rotate(0, 0, Random.Range(0, 360));
            if (!m_renderer.enabled)
            {
                m_renderer.enabled = true;
            }
        }

        public void Stop()
        {
            _colorMaterial.a = 0f;
            if (m_renderer != null)
            {
                m_renderer.enabled = false;
            }
        }

        void Update()
        {
            if (_colorMaterial.a > 0)
            {
                _colorMaterial.a -= fadeSpeed * Time.deltaTime;
                // Clamping stops alpha from going negative, so the next frame takes the else
                // branch. For example, with fadeSpeed 5 and initAlpha 0.5, the fade lasts 0.1 s.
                _colorMaterial.a = _colorMaterial.a < 0f ? 0f : _colorMaterial.a;
                _material.SetColor(colorPropertyName, _colorMaterial);
            }
            else if (autoDeactive && m_go.activeSelf)
            {
                m_renderer.enabled = false;
            }
        }
    }
}
