/*
 * Drives a grayscale amount on a UI Image: Init gives the image its own copy of the base material
 * on the first call and sets the target amount, and Update writes the amount into the material's
 * _EffectAmount only when it differs from the last value written.
 */
using UnityEngine;

public class GrayScaleProperties : MonoBehaviour
{
    [SerializeField]
    protected UnityEngine.UI.Image image;
    [SerializeField]
    protected Material materialBase;

    [Range(0,1)]
    [SerializeField]
    float effectAmount;

    private bool instantiated;
    private float effectAmountActual;

    public void Init(float effectAmount)
    {
        this.effectAmount = effectAmount;
        
        if(!instantiated)
        {
            image.material = Instantiate(materialBase) as Material;
            instantiated = true;

            effectAmountActual = 0f;
        }
    }

    void Update()
    {
        // Update the GrayscaleEffect material property only when the value has changed
        if (effectAmountActual != effectAmount)
        {
            effectAmountActual = effectAmount;
            image.material.SetFloat("_EffectAmount", effectAmount);

            image.SetActive(false);
            image.SetActive(true);
        }
    }
}
