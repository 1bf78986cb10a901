using UnityEngine;
using DG.Tweening;

/// <summary>
/// The damage number that rises from a hit enemy and goes; a crit shows larger and red.
/// </summary>
public class HealthText : MonoBehaviour
{
    public float _value;
    public bool isCrit;

    void Start()
    {
        UILabel label = GetComponent<UILabel>();
        label.text = "-" + Mathf.RoundToInt(_value);
        if (isCrit)
        {
            label.color = new Color(1, 0, 0, 1);
            transform.localScale = Vector3.one * 1.5f;
        }
        transform.DOMoveY(transform.position.y + 0.8f, 0.8f);
        Destroy(gameObject, 0.8f);
    }
}
