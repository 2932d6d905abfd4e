/*
 * CustomUrl is 0 and the default; CustomerUrlFromCustomField is 1.
 */
namespace JalvoBex
{
    public enum WebPageViewerUrlModes
    {
        CustomUrl,
        CustomerUrlFromCustomField,
    }
}
