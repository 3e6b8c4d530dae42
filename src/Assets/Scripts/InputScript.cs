using UnityEngine;

public class InputScript : MonoBehaviour
{
    // Input da mobile
    public Vector2 init_finger_pos;
    public Vector2 fin_finger_pos;

    public float dist_fingers;

    // Input do pc
    public Vector2 touch_origin;

    //Multiplicadores de velocidade das forcas
    public float multSpeedWind;
    public float multSpeedRiver;
    public float multIntensitySun;

    // Gerencia o jogo
    public Manager manager;

    //Objeto de colisao para rio
    public GameObject riverObject;

    //Objeto de colisao para sol
    public GameObject sunObject;

    //Lista de objetos de coliba para as árvores
    public GameObject[] arvores;

    //Lista de particulas para os efeitos colaterais
    public ParticleSystem vento_p, rio_p, sol_p;


    //Audio
    public AudioSource source;
    public AudioClip[] soundEffects;

    // Use this for initialization
    void Start()
    {
        source = GetComponent<AudioSource>();
        touch_origin = -Vector2.one;
    }

    // Update is called once per frame
    void Update()
    {
        // Comeca aqui a parte do input
        if (Input.touchCount == 1)
        {
            // Toque unico, para o rio e o vento
            Touch touch = Input.touches[0];
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    init_finger_pos = touch.position;
                    break;
                case TouchPhase.Moved:
                    fin_finger_pos = touch.position;

                    //PROVAVELMENTE satisfazendo a condicao de clicar em uma arvore
                    
                    Vector3 point_s = Camera.main.ScreenToWorldPoint(new Vector3(fin_finger_pos.x, fin_finger_pos.y, 10f));
                    Vector2 spoint_s = new Vector2(point_s.x, point_s.y);

                    for (int i = 0; i < arvores.Length; ++i)
                    {
                        if ( arvores[i].GetComponent<Collider2D>().OverlapPoint(spoint_s))
                        {
                            arvores[i].GetComponent<Animation>().Play();
                        }
                    }

                    float delta_x = Mathf.Abs(fin_finger_pos.x - init_finger_pos.x);
                    float delta_y = Mathf.Abs(fin_finger_pos.y - init_finger_pos.y);

                    // Condicao correspondente a atualizar o valor no elemento vento
                    if (delta_x > delta_y)
                    {
                        if (fin_finger_pos.x > init_finger_pos.x)
                            manager.vento_intensity += multSpeedWind * (fin_finger_pos.x - init_finger_pos.x);
                        else if (fin_finger_pos.x < init_finger_pos.x)
                            manager.vento_intensity -= multSpeedWind * (init_finger_pos.x - fin_finger_pos.x);

                        //Toca o efeito sonoro
                        source.clip = soundEffects[0];
                        source.Play();

                        playParticle(1, spoint_s);
                    }
                    // Condicao correspondente a atualizar o valor no elemento rio_intensity
                    else if (delta_x < delta_y)
                    {
                        //PROVAVELMENTE satisfazendo a condicao de clicar em um rio
                        Vector3 point_r = Camera.main.ScreenToWorldPoint(new Vector3(fin_finger_pos.x, fin_finger_pos.y, 10f));
                        Vector2 spoint_r = new Vector2(point_r.x, point_r.y);

                        if (riverObject.GetComponent<Collider2D>().OverlapPoint(spoint_r))
                        {
                            if (fin_finger_pos.y > init_finger_pos.y)
                                manager.rio_intensity += multSpeedRiver * (fin_finger_pos.y - init_finger_pos.y);
                            else if (fin_finger_pos.y < init_finger_pos.y)
                                manager.rio_intensity -= multSpeedRiver * (init_finger_pos.y - fin_finger_pos.y);

                            //Toca o efeito sonoro
                            source.clip = soundEffects[1];
                            source.Play();

                            playParticle(2, spoint_r);
                        }
                    }

                    init_finger_pos = fin_finger_pos;
                    break;
            }
        }
        else if (Input.touchCount == 2)
        {
            //Toque duplo, para o sol
            Touch finger1 = Input.touches[0];
            Touch finger2 = Input.touches[1];

            //Primeiro passo, pega a distancia entre os dedos
            if (finger1.phase.Equals(TouchPhase.Began) || finger2.phase.Equals(TouchPhase.Began))
            {
                dist_fingers = Vector2.Distance(finger1.position, finger2.position);
            }
            //Segundo passo, se a distancia atual for maior que a anterior o sol eh amentado, 
            //se eh menor que a anterior atual, diminui o sol
            else if (finger1.phase.Equals(TouchPhase.Moved) || finger2.phase.Equals(TouchPhase.Moved))
            {
                float new_dist_finger = Vector2.Distance(finger1.position, finger2.position);

                //Pega o ponto na tela do dedo 1 e teste se ele esta em cima do sol
                Vector3 point1 = Camera.main.ScreenToWorldPoint(new Vector3(finger1.position.x, finger1.position.y, 10f));
                Vector2 spoint1 = new Vector2(point1.x, point1.y);

                Vector3 point2 = Camera.main.ScreenToWorldPoint(new Vector3(finger2.position.x, finger2.position.y, 10f));
                Vector2 spoint2 = new Vector2(point2.x, point2.y);

                if (sunObject.GetComponent<Collider2D>().OverlapPoint(spoint1) || sunObject.GetComponent<Collider2D>().OverlapPoint(spoint2))
                {

                    if (new_dist_finger > dist_fingers) // Aumenta o Sol
                        manager.sol_intensity += multIntensitySun * (new_dist_finger - dist_fingers);
                    else if (new_dist_finger < dist_fingers) // Diminui o Sol
                        manager.sol_intensity -= multIntensitySun * (dist_fingers - new_dist_finger);

                    playParticle(3, spoint1);
                }

                dist_fingers = new_dist_finger;
            }

        }
    }

    void playParticle(int num, Vector2 pos)
    {
        print(num);
        switch (num)
        {
            case 1: //vento
                vento_p.Play();
                vento_p.transform.position = new Vector2(pos.x, pos.y);
                break;
            case 2: //rio
                rio_p.Play();
                rio_p.transform.position = new Vector3(pos.x, pos.y);
                break;
            case 3: //sol
                sol_p.Play();
                sol_p.transform.position = new Vector3(pos.x, pos.y);
                break;
        }

    }
}
