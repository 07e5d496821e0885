/// <summary>
/// 描述：连击显示
/// </summary>
using UnityEngine;

/// <summary>
/// Shows the combo count: AddCombo writes "+" and PublicData.comboCount to the label, then scales
/// the text in from 1.2 over 0.3 s.
/// </summary>
public class ComboUI : MonoBehaviour
{
    /// <summary>
    /// 连击数字显示
    /// 连击文字显示
    /// </summary>
    [SerializeField]
	private UILabel comboL;
	[SerializeField]
	private GameObject comboLabel;

    void AddCombo( )
    {
		comboL.text = "+" + PublicData.comboCount.ToString();
		iTween.ScaleFrom(comboLabel,new Vector3(1.2f,1.2f,1.2f),0.3f);
    }
}
