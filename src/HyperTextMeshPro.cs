using UnityEngine;
using TMPro;

public class HyperTextMeshPro : TextMeshProUGUI
{
    [SerializeField]
    public string m_key = "";
    [SerializeField]
    private bool show = true; 

    //Check to see if this text item should use the active material index determined
    //by the laguage changed event. 
    private bool requiredSubcription = true;

    //Make sure we are setup to process the text before showing. 
    protected override void Awake()
    {
        base.Awake();       //Call text mesh pro stuff that needs to be called first. 
        text = LanguageWizard.GetGameText(m_key);
    }
    //Called when the text becomes active 
    //Used to subscribe to the language changed event
    protected override void OnEnable()
    {
        base.OnEnable();    //Call text mesh pro stuff that neeeds to be called next. 

        if(requiredSubcription)
        LanguageWizard.LanguageChanged += OnLanguageChange;
    }
    //CCalled when the text becomes inactive 
    //Used to unsubscribe from the language changed event
    protected override void OnDisable()
    {
        base.OnDisable();   //Call text mesh pro stuff that neeeds to be called next. 
        LanguageWizard.LanguageChanged -= OnLanguageChange;
    }
    //Triggered by the event. 
    //Update text
    protected void OnLanguageChange()
    {
        if(requiredSubcription)
        this.UpdateText(LanguageWizard.GetGameText(m_key), LanguageWizard.CurrentMaterialIndex); 
    }
    //Set text and material from catalog
    public void SetTextWithMaterialIndex(string text, ushort index)
    {
        this.UpdateText(text, index); 
    }
    //Set true if you will need a material from the catalog
    public void MaterialSubscription(bool status)
    {
        requiredSubcription = status;
    }
}
