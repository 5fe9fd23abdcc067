/*
 * Exposes a FAQ entry's question and answer as string properties that read and write the two bound
 * Text components directly, with no caching.
 */
using UnityEngine;
using UnityEngine.UI;

public class FAQItemPlate : MonoBehaviour
{
    [SerializeField]
    protected Text question;
    [SerializeField]
    protected Text answer;

    public string Question
    {
        get
        {
            return question.text;
        }
        set
        {
            question.text = value;
        }
    }

    public string Answer
    {
        get
        {
            return answer.text;
        }
        set
        {
            answer.text = value;
        }
    }
}
