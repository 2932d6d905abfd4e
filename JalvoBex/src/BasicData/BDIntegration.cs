/*
 * Two plain holders, each a string name with a string ID: integrations and doors.
 */
namespace JalvoBex.BasicData
{
    public class UserIntegration
    {
        public string IntegrationName { get; set; }
        public string IntegrationID {  get; set; }

    }


    public class IntegrationDoor
    {
        public string DoorName { get; set; } 
        public string DoorID { get; set; }

    }
}
