/*
 * Builds the scenes by name. Registrar maps each scene name to a builder in
 * SceneManager.sceneBuilders, and the game scene's builder Jogo creates every object and sets
 * every reference by hand, as the inspector would. Jogo keeps the game's Manager, AmbienteScript
 * and InputScript in static fields for the host to read. Elemento looks elements up through that
 * Manager, so it only works after Jogo has run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// As cenas que os scripts carregam pelo nome, montadas como no inspector do Unity
public static class Cenas
{
    // O que a tela do host le na cena do jogo
    public static Manager manager;
    /// <summary>
    /// These static fields are written on each build of the game scene and stay null before the
    /// first one.
    /// </summary>
    public static AmbienteScript ambiente;
    public static InputScript input;

    public static void Registrar()
    {
        // Each builder creates new objects whenever it is called. The only state kept between
        // builds is the static fields that Jogo writes.
        SceneManager.sceneBuilders["Menu"] = () => new GameObject("Menu").AddComponent<MenuScript>();
        SceneManager.sceneBuilders["AboutUs"] = () => new GameObject("AboutUs").AddComponent<AboutUsScript>();
        // AboutGame nao tem script proprio: o botao voltar usa o back do AboutUsScript
        SceneManager.sceneBuilders["AboutGame"] = () => new GameObject("Voltar").AddComponent<AboutUsScript>();
        SceneManager.sceneBuilders["CenaDoPelrorix2"] = Jogo;
    }

    // Camera de 800x480 pixels e 10 unidades de altura: 48 pixels por unidade, centro em (400, 240)
    static void Jogo()
    {
        // The camera sits at the origin, so 480 pixels cover 2 * 5 units. World (x, y) lands on
        // pixel (400 + 48x, 240 + 48y), which is the rule behind every screen position noted
        // below.
        Camera camera = Objeto("Main Camera", 0f, 0f, null).AddComponent<Camera>();
        camera.orthographicSize = 5f;
        camera.pixelWidth = 800;
        camera.pixelHeight = 480;

        // HUD
        GameObject canvas = Objeto("Canvas", 0f, 0f, null);
        canvas.AddComponent<GameHUDScript>();

        manager = Objeto("Manager", 0f, 0f, null).AddComponent<Manager>();
        manager.seasonTime = 40f;
        manager.max_sol_intensity = 10f;
        manager.max_vento_intensity = 10f;
        manager.max_rio_intensity = 10f;
        manager.hudEstacaoText = Objeto("Estacao", 0f, 0f, canvas).AddComponent<Text>();

        GameObject audio = Objeto("AudioManager", 0f, 0f, null);
        // The music's AudioSource is on the same object as AudioManager, and the host reads it
        // through manager.audioManager.source.
        audio.AddComponent<AudioSource>();
        manager.audioManager = audio.AddComponent<AudioManager>();
        manager.audioManager.audioClips = Clips("outono", "primavera", "verao", "inverno");

        ambiente = Objeto("Ambiente", 0f, 0f, null).AddComponent<AmbienteScript>();
        ambiente.rio = Objeto("Slider rio", 0f, 0f, canvas);
        ambiente.vento = Objeto("Slider vento", 0f, 0f, canvas);
        ambiente.sol = Objeto("Slider sol", 0f, 0f, canvas);
        ambiente.estacao = Objeto("Slider estacao", 0f, 0f, canvas);
        // The host reads each of these four objects through its Slider component, so every one of
        // them needs a Slider.
        foreach (GameObject slider in new[] { ambiente.rio, ambiente.vento, ambiente.sol, ambiente.estacao })
            slider.AddComponent<Slider>();
        ambiente.hud_pontuacao = Objeto("Pontuacao", 0f, 0f, canvas).AddComponent<Text>();
        ambiente.manager = manager;

        // Ceu: a tela toda, com a animacao do vento como filho
        SpriteRenderer ceuSprite = Objeto("Ceu", 0f, 0f, null).AddComponent<SpriteRenderer>();
        // The 800 by 480 rect matches the camera's pixel size, so the sky covers the whole screen.
        ceuSprite.sprite = new Sprite { rect = new Rect(0f, 0f, 800f, 480f) };
        CeuScript ceu = ceuSprite.gameObject.AddComponent<CeuScript>();
        ceu.veraoColor = new Color(0.4f, 0.7f, 1f);
        ceu.outonoColor = new Color(0.8f, 0.6f, 0.4f);
        ceu.invernoColor = new Color(0.6f, 0.6f, 0.7f);
        ceu.primaveraColor = new Color(0.5f, 0.8f, 0.9f);
        ceu.max_growth = 0.2f;
        ceuSprite.color = ceu.primaveraColor;
        Objeto("Vento no ceu", 0f, 0f, ceuSprite.gameObject).AddComponent<VentoAnimSkyScript>();

        // Sol no alto a direita: tela (640, 384)
        GameObject solObject = Objeto("Sol", 5f, 3f, null);
        solObject.AddComponent<SpriteRenderer>();
        // At localScale 1, this 3 by 3 unit box around (5, 3) is 144 pixels on each side: screen x
        // 568..712 and y 312..456.
        solObject.AddComponent<Collider2D>().size = new Vector2(3f, 3f);
        SolScript sol = solObject.AddComponent<SolScript>();
        sol.veraoScale = new Vector3(1.5f, 1.5f, 1f);
        sol.outonoScale = new Vector3(1f, 1f, 1f);
        sol.invernoScale = new Vector3(0.7f, 0.7f, 1f);
        sol.primaveraScale = new Vector3(1.2f, 1.2f, 1f);
        sol.veraoRotation = 90f;
        sol.outonoRotation = 45f;
        sol.invernoRotation = 15f;
        sol.primaveraRotation = 60f;
        sol.maxRotationAccel = 5f;
        sol.max_growth = 1f;
        sol.coroaSpriteObject = Objeto("Coroa", 5f, 3f, solObject);

        // Rio embaixo a esquerda: tela x 112..208, y 0..240
        GameObject rioObject = Objeto("Rio", -5f, -2.5f, null);
        rioObject.AddComponent<Renderer>();
        rioObject.AddComponent<Collider2D>().size = new Vector2(2f, 5f);
        RiverMovingScript rio = rioObject.AddComponent<RiverMovingScript>();
        rio.multOffset = 0.5f;

        // Arvores: tela x 400..496 e 520..616, y 48..192
        ArvoreScript arvore1 = Arvore("Arvore1", 1f);
        // With trees at x 1 and 3.5, the two 2-unit-wide boxes leave a gap of 0.5 units (24
        // pixels), so no point falls inside both trees.
        ArvoreScript arvore2 = Arvore("Arvore2", 3.5f);

        Objeto("Chao", 0f, -4.5f, null).AddComponent<ChaoScript>();

        // Elemento returns the first match in this array, so Elemento<ArvoreScript>() gives
        // arvore1.
        manager.elements = new OutputElementScript[] { ceu, sol, arvore1, arvore2, rio };
        // Os Starts dos elementos nao buscam ambiente e manager: vem do inspector
        foreach (OutputElementScript element in manager.elements.Append(manager.audioManager))
        {
            // The AudioManager gets ambiente and manager here as well, even though it is not in
            // manager.elements.
            element.ambiente = ambiente;
            element.manager = manager;
        }

        GameObject inputObject = Objeto("Input", 0f, 0f, null);
        inputObject.AddComponent<AudioSource>();
        input = inputObject.AddComponent<InputScript>();
        input.soundEffects = Clips("vento", "rio");
        input.multSpeedWind = 0.01f;
        input.multSpeedRiver = 0.02f;
        input.multIntensitySun = 0.1f;
        input.manager = manager;
        input.riverObject = rioObject;
        input.sunObject = solObject;
        // On these objects, the host finds each tree's falling leaves through
        // GetComponentInChildren<ParticleSystem>. It counts the active leaf groups through each
        // tree's ArvoreScript.
        input.arvores = new[] { arvore1.gameObject, arvore2.gameObject };
        input.vento_p = Objeto("vento_p", 0f, 0f, null).AddComponent<ParticleSystem>();
        input.rio_p = Objeto("rio_p", 0f, 0f, null).AddComponent<ParticleSystem>();
        input.sol_p = Objeto("sol_p", 0f, 0f, null).AddComponent<ParticleSystem>();
    }

    // Arvore com colisor, animacao, particulas de folhas caindo e seis grupos de folhas
    static ArvoreScript Arvore(string name, float x)
    {
        GameObject arvore = Objeto(name, x, -2.5f, null);
        arvore.AddComponent<Collider2D>().size = new Vector2(2f, 3f);
        arvore.AddComponent<Animation>();
        // The falling leaves sit one unit (48 pixels) above the tree centre, as a child of the
        // tree.
        Objeto(name + " folhas caindo", x, -1.5f, arvore).AddComponent<ParticleSystem>();
        ArvoreScript script = arvore.AddComponent<ArvoreScript>();
        // The host prints how many of these six groups are active.
        script.leaves = new GameObject[6];
        for (int i = 0; i < script.leaves.Length; ++i)
        {
            script.leaves[i] = Objeto(name + " folhas " + (i + 1), x, -1.5f, arvore);
            script.leaves[i].AddComponent<LeavesGroupScript>();
        }
        return script;
    }

    // O primeiro elemento do Manager desse tipo
    public static T Elemento<T>() where T : OutputElementScript
    {
        // Throws if Jogo has not run yet, because manager is still null. Also throws if no element
        // has type T, because First has nothing to return.
        return manager.elements.OfType<T>().First();
    }

    static GameObject Objeto(string name, float x, float y, GameObject parent)
    {
        GameObject objeto = new GameObject(name);
        objeto.transform.position = new Vector3(x, y);
        // With a null parent, the object stays at the scene root. The host's click command only
        // looks for scripts there.
        objeto.transform.parent = parent?.transform;
        return objeto;
    }

    static AudioClip[] Clips(params string[] names)
    {
        return names.Select(name => new AudioClip { name = name }).ToArray();
    }
}
