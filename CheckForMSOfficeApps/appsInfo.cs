/*
 * Flags serialized by Program, whose property names become the JSON keys.
 */
namespace CheckForMSOfficeApps
{
    class appsInfo
    {
        public bool Word { get; set; } = false;
        public bool PowerPoint { get; set; } = false;
    }
}
