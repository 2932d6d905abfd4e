using System;
using System.Collections;
using System.Collections.Generic;

using HelperLibrary;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Provides a set of properties and method to control a IoT Device.
    /// </summary>
    public class BDIOTDevice : IComparable, IComparable<BDIOTDevice>, IComparer, IComparer<BDIOTDevice>, IBasicData
    {
        /// <summary>
        /// Returns or sets organization sys of the device.
        /// </summary>
        public int OrganizationSys { get; set; }
        /// <summary>
        /// Returns or sets unique sys of the device.
        /// </summary>
        public int IOTDeviceSys { get; set; }
        /// <summary>
        /// Returns or sets device name.
        /// </summary>
        public string IOTDeviceName { get; set; }
        /// <summary>
        /// Returns or sets ip address of the device.
        /// </summary>
        public string IpAddress { get; set; }
        /// <summary>
        /// Returns or sets port of the device.
        /// </summary>
        public string Port { get; set; }
        /// <summary>
        /// Returns or sets terminal for the device.
        /// </summary>
        public string Terminal { get; set; }
        /// <summary>
        /// Returns or sets device type id.
        /// </summary>
        public string DeviceTypeId { get; set; }
        /// <summary>
        /// Returns and sets current relay's port value.
        /// </summary>
        public bool CurrentValue { get; set; }
        /// <summary>
        /// Returns or sets whether the device is action(on/off).
        /// </summary>
        public bool ActiveDevice { get; set; }
        /// <summary>
        /// Returns or sets IoT rule that binds to this device.
        /// </summary>
        public int IOTRuleSys { get; set; }
        /// <summary>
        /// Returns or sets credential for Optical Scanner.
        /// </summary>
        public string OptCredential { get; set; }

        /// <summary>
        /// Selects Relay object from relay list by relay id.
        /// </summary>
        /// <param name="devicesList"></param>
        /// <param name="iotDeviceSys"></param>
        /// <returns></returns>
        public static BDIOTDevice SelectByDeviceSys(List<BDIOTDevice> devicesList, int iotDeviceSys)
        {
            // Returns null when the list has items but no device has the given sys.
            BDIOTDevice selectedDevice = null;
            // An empty list or a sys of zero or below gives a new blank device instead of null, so
            // callers must tell "not found" (null) from "no search" (blank device). A null list
            // throws NullReferenceException here, outside the try.
            if(devicesList.Count > 0 && iotDeviceSys > 0)
            {
                try
                {
                    selectedDevice = devicesList.Find(delegate (BDIOTDevice device)
                    {
                        return device.IOTDeviceSys.Equals(iotDeviceSys);
                    });
                }
                catch (Exception ex)
                {
                    // Any failure during the search is rewrapped as PException with the original
                    // as inner exception.
                    throw new PException("Invalid IoT Device List or IoT Device ID.", ex);
                }
            }
            else
            {
                return new BDIOTDevice();
            }
            return selectedDevice;
        }

        /// <summary>
        /// Clone Relay object.
        /// </summary>
        /// <param name="relay"></param>
        /// <returns></returns>
        public static BDIOTDevice Clone(BDIOTDevice relay)
        {
            // Copies every property except OrganizationSys and ActiveDevice, which stay at their
            // defaults (0 and false) on the copy.
            return new BDIOTDevice() { IOTDeviceSys = relay.IOTDeviceSys, IOTDeviceName = relay.IOTDeviceName, IpAddress = relay.IpAddress, Port = relay.Port, DeviceTypeId = relay.DeviceTypeId, CurrentValue = relay.CurrentValue, OptCredential = relay.OptCredential, IOTRuleSys = relay.IOTRuleSys, Terminal = relay.Terminal };
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        #endregion

        #region IComparable<BDIOTDevice> Members

        public int CompareTo(BDIOTDevice other)
        {
            return Compare(this, other);
        }

        #endregion

        #region IComparer Members

        /// <summary>
        /// Null or DBNull sorts before any device, and two such values are equal. Otherwise devices
        /// are ordered by IOTDeviceSys only; a non-device argument throws InvalidCastException.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                {
                    return 0;
                }
                return -1;
            }
            if (y == null || y is DBNull)
            {
                return 1;
            }
            return ((BDIOTDevice)x).IOTDeviceSys.CompareTo(((BDIOTDevice)y).IOTDeviceSys);
        }

        #endregion

        #region IComparer<BDIOTDevice> Members

        public int Compare(BDIOTDevice x, BDIOTDevice y)
        {
            return Compare((object)x, (object)y);
        }

        #endregion

        #region IBasicData Members

        /// <summary>
        /// Rows cannot be loaded through this interface; calling it always throws.
        /// </summary>
        void IBasicData.Initialize(System.Data.DataRow row)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys
        {
            get { return this.IOTDeviceSys; }
        }

        string IBasicData.Name
        {
            get { return this.IOTDeviceName; }
        }

        bool IBasicData.CurrentValue
        {
            get { return this.CurrentValue; }
        }

        #endregion

        /// <summary>
        /// Returns the string representation of this instance. That is, the IoT Device Name.
        /// </summary>
        /// <returns>A System.String containing IoT Device Name</returns>
        public override string ToString()
        {
            // A null name gives an empty string, so list boxes never show "null".
            return IOTDeviceName ?? string.Empty;
        }
    }

}
