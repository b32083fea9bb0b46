/*
 * Carries three strings that are set only through the constructor. The private setters stop
 * outside code from changing them later, and null arguments are stored as given.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string name, string description)
        {
            this.DeviceID = deviceID;
            this.Name = name;
            this.Description = description;
        } 
        public string DeviceID { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
    }
}
