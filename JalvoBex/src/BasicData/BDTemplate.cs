using System;
using System.Collections;
using System.Collections.Generic;

using HelperLibrary;
using System.Data;

namespace JalvoBex.BasicData
{
    /// <summary>
    /// Provides a set of properties and method to control BadgeDesigner Templates.
    /// </summary>
    public class BDTemplate : IComparable, IComparable<BDTemplate>, IComparer, IComparer<BDTemplate>, IBasicData
    {
        #region Constructor
        /// <summary>
        /// Creates an instance of this class or subclass and sets instance properties to default values.
        /// </summary>
        public BDTemplate()
        {
        }
        #endregion

        #region Creators
        /// <summary>
        /// Creates a List of Basic Data Templates containing data provided with the DataSet.
        /// </summary>
        /// <param name="ds">DataSet containing Basic Data Templates meta data.</param>
        /// <returns>Returns BDTemplate List containing data provided with the DataSet</returns>
        public static List<BDTemplate> Create(DataSet ds)
        {
            // A null DataSet or one with no tables gives an empty list, never null.
            List<BDTemplate> templates = new List<BDTemplate>();


            if (ds == null || ds.Tables.Count == 0)
            {
                return templates;
            }

            // DataSetEx.ToList does the column-to-property mapping; the column names must match
            // the property names here.
            templates = DataSetEx.ToList<BDTemplate>(ds);

            return templates;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Returns or sets unique sys of the Template.
        /// </summary>
        public int PrintTemplateSys { get; set; }
        /// <summary>
        /// Returns or sets Template data.
        /// </summary>
        public byte[] TemplateData { get; set; }
        /// <summary>
        /// Returns or sets File Path of the Template.
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// Returns or sets Organization sys.
        /// </summary>
        public int OrganizationSys { get; set; }
        /// <summary>
        /// Returns or sets Location sys.
        /// </summary>
        public int LocationSys { get; set; }
        /// <summary>
        /// Returns or sets Template Name.
        /// </summary>
        public string Name { get; set; }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="other">comparison object</param>
        /// <returns>comparison value</returns>
        public int CompareTo(BDTemplate other)
        {
            return Compare(this, other);
        }


        /// <summary>
        /// Compare objs.
        /// </summary>
        /// <param name="obj">comparison objs</param>
        /// <returns>Zero if the two objects have been compared</returns>
        public int CompareTo(object obj)
        {
            return Compare(this, obj);
        }

        #endregion //IComparable Members

        #region IComparer Members

        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="x">the first comparison object</param>
        /// <param name="y">the second comparison object</param>
        /// <returns>comparison value</returns>
        public int Compare(object x, object y)
        {
            // Null or DBNull sorts before any template, and two such values are equal.
            if (x == null || x is DBNull)
            {
                if (y == null || y is DBNull)
                {
                    // If x == null and y == null, they're both equal
                    return 0;
                }
                else
                {
                    // If x == null and y != null, y is greater
                    return -1;
                }
            }

            if (y == null || y is DBNull)
            {
                // If x != null and y == null, x is greater
                return 1;
            }

            // If x and y != null, compare them by sys
            return ((BDTemplate)x).PrintTemplateSys.CompareTo(((BDTemplate)y).PrintTemplateSys);
        }

        #endregion

        #region IComparer<BDTemplate> Members
        /// <summary>
        /// Compare objects.
        /// </summary>
        /// <param name="x">the first comparison object</param>
        /// <param name="y">the second comparison object</param>
        /// <returns>comparison value</returns>
        public int Compare(BDTemplate x, BDTemplate y)
        {
            return Compare((object)x, (object)y);
        }

        #endregion

        #region IBasicData Members

        /// <summary>
        /// Templates are built through Create(DataSet), not row by row; this always throws.
        /// </summary>
        void IBasicData.Initialize(System.Data.DataRow row)
        {
            throw new NotImplementedException();
        }

        int IBasicData.Sys
        {
            get { return PrintTemplateSys; }
        }
        string IBasicData.Name
        {
            get { return Name; }
        }

        /// <summary>
        /// Interface requirement.  Templates are always considered "Current."
        /// </summary>
        bool IBasicData.CurrentValue
        {
            get { return true; }
        }

        #endregion
    }




}
