// Stand-in para o motor Unity (nao e o Unity): camera, colisor, animacao, particulas, audio e
// renderizadores sem imagem nem som, so com o que os scripts e o host chamam.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize;
        public int pixelWidth, pixelHeight;

        // A primeira camera da cena ativa
        public static Camera main
        {
            get { return SceneManager.GetActiveScene().components.OfType<Camera>().FirstOrDefault(); }
        }

        // Camera ortografica: o centro da tela cai na posicao da camera,
        // e pixelHeight pixels cobrem 2 * orthographicSize unidades
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / pixelHeight;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x - pixelWidth / 2f) * unit,
                center.y + (position.y - pixelHeight / 2f) * unit, center.z + position.z);
        }
    }

    public class Collider2D : Component
    {
        public Vector2 size;

        // Uma caixa de size centrada na posicao do objeto, escalada pelo localScale
        public bool OverlapPoint(Vector2 point)
        {
            Vector2 center = transform.position;
            return Math.Abs(point.x - center.x) <= size.x * transform.localScale.x / 2f
                && Math.Abs(point.y - center.y) <= size.y * transform.localScale.y / 2f;
        }
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            Vector2 value;
            offsets.TryGetValue(name, out value);
            return value;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Sprite
    {
        public Rect rect;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color;
        public Sprite sprite;
    }
}
