/*
 * Opens store pages from menu buttons: a publisher search, this app's details page built from
 * packageName, and a privacy web page.
 */
using UnityEngine;
using System;

[Serializable]
public class morerate : MonoBehaviour
{
    public String DeveloperName;
    public String packageName;

    public virtual void MoreApps()
    {
        Application.OpenURL("market://search?q=pub:Example Studio");
    }


    public virtual void RateApp()
    {
        Application.OpenURL("market://details?id=" + packageName);
    }


    public virtual void OpenLinkPrivacy()
    {
        Application.OpenURL("https://examplestudio.example/");
    }


}
