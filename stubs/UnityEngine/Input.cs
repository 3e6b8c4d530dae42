// Stand-in para o motor Unity (nao e o Unity): toques, log e saida do jogo,
// so com o que os scripts e o host chamam.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity also has the Stationary, Ended and Canceled phases.
    /// </summary>
    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        // O host poe aqui os toques do proximo quadro
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }
    }

    // O log do Unity vai para a saida de erro; a saida padrao fica para a tela do host
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        // O host ouve este evento e termina seu laco
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
