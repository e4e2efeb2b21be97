/*
 * Keeps an eight-place high score table in PlayerPrefs keys NUM_1 to NUM_8 and shows it in the Num
 * texts. Start seeds defaults once, then Read loads all eight and sorts them high to low. Read
 * then writes them back in that order and redraws. ChaRu puts a new score in the last place if it
 * beats it, then repeats that cycle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PHB : MonoBehaviour
{
    private int[] numbers = new int[8];

    public List<Text> Num = new List<Text>();

    // Use this for initialization
    void Start()
    {
        init();
        Read();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Read()
    {
        numbers[0] = PlayerPrefs.GetInt("NUM_1");
        numbers[1] = PlayerPrefs.GetInt("NUM_2");
        numbers[2] = PlayerPrefs.GetInt("NUM_3");
        numbers[3] = PlayerPrefs.GetInt("NUM_4");
        numbers[4] = PlayerPrefs.GetInt("NUM_5");
        numbers[5] = PlayerPrefs.GetInt("NUM_6");
        numbers[6] = PlayerPrefs.GetInt("NUM_7");
        numbers[7] = PlayerPrefs.GetInt("NUM_8");
        MaoPao();
        PlayerPrefs.SetInt("NUM_1", numbers[0]);
        PlayerPrefs.SetInt("NUM_2", numbers[1]);
        PlayerPrefs.SetInt("NUM_3", numbers[2]);
        PlayerPrefs.SetInt("NUM_4", numbers[3]);
        PlayerPrefs.SetInt("NUM_5", numbers[4]);
        PlayerPrefs.SetInt("NUM_6", numbers[5]);
        PlayerPrefs.SetInt("NUM_7", numbers[6]);
        PlayerPrefs.SetInt("NUM_8", numbers[7]);
        ShowPHB();
    }

    private void init()
    {
        // The "init" key reads 0 until seeding has run, so the defaults are written only once.
        if (PlayerPrefs.GetInt("init") == 0)
        {
            PlayerPrefs.SetInt("NUM_1", 60000);
            PlayerPrefs.SetInt("NUM_2", 40000);
            PlayerPrefs.SetInt("NUM_3", 20000);
            PlayerPrefs.SetInt("NUM_4", 10000);
            PlayerPrefs.SetInt("NUM_5", 8000);
            PlayerPrefs.SetInt("NUM_6", 5000);
            PlayerPrefs.SetInt("NUM_7", 4000);
            PlayerPrefs.SetInt("NUM_8", 2000);
            PlayerPrefs.SetInt("init", 1);
        }
    }

    private void MaoPao()
    {
        // Descending bubble sort; the swap uses a sum and differences instead of a temporary.
        for (int i = 0; i < numbers.Length - 1; i++)
        {
            for (int j = 0; j < numbers.Length - 1 - i; j++)
            {
                if (numbers[j] < numbers[j + 1])
                {
                    numbers[j] = numbers[j] + numbers[j + 1];
                    numbers[j + 1] = numbers[j] - numbers[j + 1];
                    numbers[j] = numbers[j] - numbers[j + 1];
                }
            }
        }
    }

    public void ChaRu(int n)
    {
        // Data activates this object and calls ChaRu at once, which can be before Start has run,
        // so seeding happens here too. A score of 9000 replaces 2000 and sorts into fifth place:
        // 60000, 40000, 20000, 10000, 9000, 8000, 5000, 4000.
        init();
        if (n > PlayerPrefs.GetInt("NUM_8"))
        {
            PlayerPrefs.SetInt("NUM_8", n);
            Read();
        }
    }

    private void ShowPHB()
    {
        for (int i = 0; i < numbers.Length; i++)
        {
            // Num needs at least eight Text entries.
            Num[i].text = "" + numbers[i];
        }
    }
}
