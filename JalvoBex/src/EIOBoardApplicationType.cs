/*
 * Application types numbered 2 to 5, then MobileOffline at 8; no member has the value 0.
 */
namespace JalvoBex
{
    public enum EIOBoardApplicationType { OutlookAddin = 2, Application, DB, OutlookAddin2010, MobileOffline = 8 }
}
