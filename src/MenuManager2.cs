/*
 * Controls the first-run language chooser. Awake skips the chooser when the Chinese or Russian
 * flag is set, applying that language, or when LanguageIsSet is already 1. It does so by hiding
 * this panel, showing TextPanel and enabling the parent FadeCanvas. Each Set method saves
 * LanguageIsSet, switches Localize to its language, raises Localize.UpdateLanguage and then closes
 * the panel in the same way.
 */
using UnityEngine;

public class MenuManager2 : MonoBehaviour {

    public Font GameFont;
    public GameObject TextPanel;
    /// <summary>
    /// Inspector flags that force a language; Chinese wins when both are set.
    /// </summary>
    public bool Chinese;
    public bool Russian;

    void Awake () {
        if (Chinese)
        {
            SetChinese();
            TextPanel.gameObject.SetActive(true);
            gameObject.SetActive(false);
            this.GetComponentInParent<FadeCanvas>().enabled = true;
        }
        else if (Russian)
        {
            SetRussian();
            TextPanel.gameObject.SetActive(true);
            gameObject.SetActive(false);
            this.GetComponentInParent<FadeCanvas>().enabled = true;
        }
        else
        if (PlayerPrefs.GetInt("LanguageIsSet") == 1)
        {
            this.gameObject.SetActive(false);
            TextPanel.gameObject.SetActive(true);
            this.GetComponentInParent<FadeCanvas>().enabled = true;
        }
    }
    public void DeativeLanguagePanel()
    {
        this.gameObject.SetActive(false);
        TextPanel.gameObject.SetActive(true);
        this.GetComponentInParent<FadeCanvas>().enabled = true;
    }
    public void SetEnglish()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.English);
        // Only English switches the font texture to point filtering; other languages leave the
        // filter mode as it is, even after English has changed it.
        GameFont.material.mainTexture.filterMode = FilterMode.Point;
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetItalian()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.Italian);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetJapanese()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.Japanese);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetArabic()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.Arabic);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetRussian()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.Russian);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetGerman()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.German);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetFrench()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.French);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetTurkish()
    {
        PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.Turkish);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetSpanish()
    {
            PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.Spanish);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetChinese()
    {
            PlayerPrefs.SetInt("LanguageIsSet", 1);
        Localize.SetCurrentLanguage(SystemLanguage.Chinese);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
    public void SetBrazilian()
    {
            PlayerPrefs.SetInt("LanguageIsSet", 1);
        // Maps to SystemLanguage.Portuguese, since Unity's SystemLanguage enum has no separate
        // Brazilian entry.
        Localize.SetCurrentLanguage(SystemLanguage.Portuguese);
        Localize.UpdateLanguage = true;
        DeativeLanguagePanel();
    }
}
