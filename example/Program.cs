using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// O host: faz a parte do Unity e nada mais. Le um comando por linha da entrada padrao,
// roda os quadros do motor e imprime uma linha do que a tela mostraria.
public static class Program
{
    // Passo fixo de cada quadro, em segundos
    public const float Passo = 0.1f;

    public static void Main()
    {
        bool sair = false;
        Application.quitting += () => sair = true;
        Iniciar();
        string linha;
        while (!sair && (linha = Console.ReadLine()) != null)
            Console.WriteLine(Executar(linha));
    }

    // Como o player do Unity: a lista de cenas, depois o Menu
    public static void Iniciar()
    {
        Cenas.Registrar();
        SceneManager.LoadScene("Menu");
    }

    // click METODO | swipe X1 Y1 X2 Y2 | pinch X Y D1 D2 | wait SEGUNDOS, em pixels da tela
    public static string Executar(string linha)
    {
        string[] partes = linha.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        float[] n = new float[Math.Max(partes.Length - 1, 0)];
        bool numeros = true;
        for (int i = 0; i < n.Length; ++i)
            numeros &= float.TryParse(partes[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
        string comando = partes.Length > 0 ? partes[0] : "";

        if (comando == "click" && partes.Length == 2)
        {
            // Como o On Click de um botao: o metodo publico do script da cena que o tem
            MonoBehaviour script = SceneManager.GetActiveScene().GetRootGameObjects()
                .SelectMany(g => g.GetComponents<MonoBehaviour>())
                .FirstOrDefault(s => Botao(s, partes[1]) != null);
            if (script == null)
                return "no " + partes[1] + " in " + SceneManager.GetActiveScene().name;
            Botao(script, partes[1]).Invoke(script, null);
            Quadro();
        }
        else if (comando == "swipe" && n.Length == 4 && numeros)
        {
            Quadro(Toque(TouchPhase.Began, n[0], n[1]));
            Quadro(Toque(TouchPhase.Moved, n[2], n[3]));
            Quadro();
        }
        else if (comando == "pinch" && n.Length == 4 && numeros)
        {
            // Dois dedos lado a lado, centrados em (X, Y)
            Quadro(Toque(TouchPhase.Began, n[0] - n[2] / 2f, n[1]), Toque(TouchPhase.Began, n[0] + n[2] / 2f, n[1]));
            Quadro(Toque(TouchPhase.Moved, n[0] - n[3] / 2f, n[1]), Toque(TouchPhase.Moved, n[0] + n[3] / 2f, n[1]));
            Quadro();
        }
        else if (comando == "wait" && n.Length == 1 && numeros)
        {
            for (int i = 0; i < Math.Round(n[0] / Passo); ++i)
                Quadro();
        }
        else
        {
            return "can't read: " + linha;
        }
        return Tela();
    }

    // Uma linha do que a tela mostraria
    public static string Tela()
    {
        string cena = SceneManager.GetActiveScene().name;
        if (cena != "CenaDoPelrorix2")
            return cena;

        Manager manager = Cenas.manager;
        AmbienteScript ambiente = Cenas.ambiente;
        InputScript input = Cenas.input;
        Color ceu = Cenas.Elemento<CeuScript>().sprite.color;
        SolScript sol = Cenas.Elemento<SolScript>();
        RiverMovingScript rio = Cenas.Elemento<RiverMovingScript>();
        AudioSource musica = manager.audioManager.source;
        ParticleSystem[] particulas = new[] { input.vento_p, input.rio_p, input.sol_p }
            .Concat(input.arvores.Select(a => a.GetComponentInChildren<ParticleSystem>())).ToArray();

        return string.Format(CultureInfo.InvariantCulture,
            "{0} | season {1} | score {2} | river {3:0.00} wind {4:0.00} sun {5:0.00} season {6:0.00} | leaves {7}"
            + " | sky {8:0.00} {9:0.00} {10:0.00} | sun scale {11:0.00} crown {12:0.0} | river offset {13:0.00}"
            + " | music {14} | effect {15} | animating: {16} | particles: {17}",
            cena, manager.hudEstacaoText.text, ambiente.hud_pontuacao.text,
            Valor(ambiente.rio), Valor(ambiente.vento), Valor(ambiente.sol), Valor(ambiente.estacao),
            string.Join(" ", input.arvores.Select(a => a.GetComponent<ArvoreScript>().leaves.Count(l => l.activeSelf))),
            ceu.r, ceu.g, ceu.b, sol.transform.localScale.x, sol.coroaSpriteObject.transform.eulerAngles.z,
            rio.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y,
            musica.isPlaying ? musica.clip.name : "-", input.source.clip != null ? input.source.clip.name : "-",
            Nomes(input.arvores.Where(a => a.GetComponent<Animation>().isPlaying).Select(a => a.name)),
            Nomes(particulas.Where(p => p.isPlaying).Select(p => p.gameObject.name)));
    }

    static string Nomes(IEnumerable<string> nomes)
    {
        string lista = string.Join(" ", nomes);
        return lista == "" ? "-" : lista;
    }

    static MethodInfo Botao(MonoBehaviour script, string metodo)
    {
        return script.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
    }

    static void Quadro(params Touch[] toques)
    {
        Input.touches = toques;
        Engine.Frame(Passo);
    }

    static Touch Toque(TouchPhase phase, float x, float y)
    {
        return new Touch { phase = phase, position = new Vector2(x, y) };
    }

    public static float Valor(GameObject slider)
    {
        return slider.GetComponent<Slider>().value;
    }
}
