using System;
using System.Collections.Generic;
using HelperLibrary;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Provides a set of properties to control an ScreeningSettings.
    /// </summary>
    public class BDScreeningSettings : IBasicData
    {
        #region Properties
        /// <summary>
        /// Returns or sets unique sys of the ScreeningSetting.
        /// </summary>
        public int ScreeningSettingSys { get; set; }
        /// <summary>
        /// Returns or sets minimum valid Temperature.
        /// </summary>
        public decimal TemperatureMin { get; set; }
        /// <summary>
        /// Returns or sets maximum valid Temperature.
        /// </summary>
        public decimal TemperatureMax { get; set; }
        /// <summary>
        /// Returns or sets whether to show Temperature in Celsius.
        /// </summary>
        public bool? ShowCelcius { get; set; }
        /// <summary>
        /// Returns or sets whether Temperature may be entered manually.
        /// </summary>
        public bool? AllowManualTemperatureEntry { get; set; }
        /// <summary>
        /// Returns or sets Temperature service port.
        /// </summary>
        public int? TemperatureServicePort { get; set; }
        /// <summary>
        /// Returns or sets alert email address.
        /// </summary>
        public string AlertEmail { get; set; }
        /// <summary>
        /// Returns or sets whether the settings are current.
        /// </summary>
        public bool? CurrentValue { get; set; }
        /// <summary>
        /// Returns or sets message shown to a guest on fail.
        /// </summary>
        public string FailMessageToGuest { get; set; }
        /// <summary>
        /// Returns or sets guest status asignment in status pass.
        /// </summary>
        public int PassStatusSysGuest { get; set; }
        /// <summary>
        /// Returns or sets guest status asignment in status fail.
        /// </summary>
        public int FailStatusSysGuest { get; set; }
        /// <summary>
        /// Returns or sets message shown to staff on fail.
        /// </summary>
        public string FailMessageToStaff { get; set; }
        /// <summary>
        /// Returns or sets staff status asignment in status fail.
        /// </summary>
        public int FailStatusSysStaff { get; set; }
        /// <summary>
        /// Returns or sets staff status asignment in status pass.
        /// </summary>
        public int PassStatusSysStaff { get; set; }
        /// <summary>
        /// Returns or sets forwardingAddress asignment.
        /// </summary>
        public string ForwardingAddress { get; set; }
        /// <summary>
        /// Returns or sets hideTemperature option.
        /// </summary>
        public bool? HideTemperature { get; set; }
        #endregion
        #region IBasicData Members
        /// <summary>
        /// Rows cannot be loaded through the interface; this explicit form always throws.
        /// </summary>
        void IBasicData.Initialize(System.Data.DataRow row)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unique sys.
        /// </summary>
        public int Sys
        {
            get { return ScreeningSettingSys; }
        }
        /// <summary>
        /// Name of the screening settings.
        /// </summary>
        public string Name
        {
            get { 
                // The name is whatever ToString returns; ToString is not overridden here, so this
                // gives the type name.
                return this.ToString();
            }
        }

        /// <summary>
        /// Interface requirement.  Returns CurrentValue, false when not set.
        /// </summary>
        bool IBasicData.CurrentValue
        {
            // A null CurrentValue counts as false through the interface.
            get { return CurrentValue.GetValueOrDefault(); }
        }

        #endregion IBasicData Members
        /// <summary>
        /// Constructor.
        /// </summary>
        public BDScreeningSettings()
        {
            // Default valid range runs from 97.0 to 100.4 inclusive of both ends as set; these
            // read as Fahrenheit while ShowCelcius is false.
            TemperatureMin = 97.0M;
            TemperatureMax = 100.4M;
            ShowCelcius = false;
            AllowManualTemperatureEntry = true;
            TemperatureServicePort = 8041;
            CurrentValue = true;
            // -1 marks "no status assigned" for all four pass and fail status sys values.
            PassStatusSysGuest = -1;
            FailMessageToGuest = null;
            FailStatusSysGuest = -1;
            FailMessageToStaff = null;
            FailStatusSysStaff = -1;
            PassStatusSysStaff = -1;
            ForwardingAddress = "";
            HideTemperature = false;
        }
        #region Equals and Hashcode Override

        /// <summary>
        /// Two settings objects are equal when their ScreeningSettingSys match. Any other type
        /// falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is BDScreeningSettings)
                return ((BDScreeningSettings)obj).ScreeningSettingSys == this.ScreeningSettingSys;
            return base.Equals(obj);
        }

        #region IBasicData Members

        /// <summary>
        /// The public Initialize also always throws; the explicit interface version above is the
        /// one IBasicData calls.
        /// </summary>
        public void Initialize(DataRow row)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Hash of ScreeningSettingSys, the key Equals compares, so equal settings hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ScreeningSettingSys.GetHashCode();
        }
        #endregion
    }
}
