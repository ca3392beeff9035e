/*
 * Opens external targets for player feedback. One button opens the stored page link; the others
 * set a mail subject and open a prefilled mail whose body carries device details.
 */
using UnityEngine;

public class BoardNoticeFeedback : MonoBehaviour
{

    #region PUBLIC
    public void GoToFanPage()
    {
        Application.OpenURL(StaticData.linkFB);
    }

    /// <summary>
    /// Each report button sets this field right before SendMail reads it.
    /// </summary>
    string subject = "";
    public void ReportBug()
    {
        subject = "Report bug BUG";
        SendMail();
    }
    public void ReportLossContent()
    {
        subject = "Report bug LOSS CONTENT";
        SendMail();
    }
    public void ReportCrash()
    {
        subject = "Report bug CRASH";
        SendMail();
    }
    public void Other()
    {
        subject = "KING OF DEFENSE FEED BACK";
        SendMail();
    }
    #endregion

    #region INTERNAL
    private void SendMail()
    {
        // SystemInfo reports memory in megabytes, so dividing by 1024 and rounding gives whole
        // gigabytes; for example, 3900 becomes 4.
        string body =
        "DeviceName: " + SystemInfo.deviceName
        + " - DeviceModel: " + SystemInfo.deviceModel
        + " - Platform: " + Application.platform.ToString()
        + " - System Language: " + Application.systemLanguage
        + " - SystemMemorySize: " + Mathf.RoundToInt(SystemInfo.systemMemorySize / 1024f) + "Gb"
        + " - Version: " + Application.version
        + " - Screen size: " + Screen.width + "x" + Screen.height;
        // Subject and body are escaped so that spaces and symbols survive inside the mail query.
        Application.OpenURL("mailto:support.one@mail.example;support.two@mail.example?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(body));
    }
    #endregion
}
