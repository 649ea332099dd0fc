// Stand-in for the third-party SimpleHealthBar script: it keeps the bar's values and its fill
// fraction instead of drawing a bar.
using UnityEngine;

public class SimpleHealthBar : MonoBehaviour
{
    public float currentValue;
    public float maxValue;
    public float fillAmount;

    public void UpdateBar(float currentValue, float maxValue)
    {
        this.currentValue = currentValue;
        this.maxValue = maxValue;
        fillAmount = currentValue / maxValue;
    }
}
