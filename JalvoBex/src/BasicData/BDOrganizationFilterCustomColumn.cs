/*
 * Holds the link between an organization filter and a custom column, with a flag for whether all
 * of that column's options apply. Unlike the other records, its fields are private with public
 * setters, and it carries its own ordering: comparison and sorting work on the record key
 * OrganizationFilterCustomColumnSys. Both typed and untyped CompareTo and Compare funnel into the
 * object overload of Compare, so null handling and key ordering live in one place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace JalvoBex.BasicData {

    public class BDOrganizationFilterCustomColumn : ICloneable, IBasicData,
        IComparable, IComparable<BDOrganizationFilterCustomColumn>,
        IComparer, IComparer<BDOrganizationFilterCustomColumn> {

        private int organizationFilterCustomColumnSys;
        private int organizationFilterSys;
        private int customColumnSys;
        private bool allCustomColumnOptions;

        public int OrganizationFilterCustomColumnSys {
            get { return this.organizationFilterCustomColumnSys; }
            set { this.organizationFilterCustomColumnSys = value; }
        }

        public int OrganizationFilterSys {
            get { return this.organizationFilterSys; }
            set { this.organizationFilterSys = value; }
        }

        public int CustomColumnSys {
            get { return this.customColumnSys; }
            set { this.customColumnSys = value; }
        }

        public bool AllCustomColumnOptions {
            get { return this.allCustomColumnOptions; }
            set { this.allCustomColumnOptions = value; }
        }


        public BDOrganizationFilterCustomColumn() {
        }

        #region IComparable Members

        public int CompareTo(object obj) {
            // Uses this instance as the left side, so comparing a record with null returns 1.
            return this.Compare(this, obj);
        }

        public int CompareTo(BDOrganizationFilterCustomColumn other) {
            return this.Compare(this, other);
        }

        #endregion IComparable Members

        #region IComparer Members

        /// <summary>
        /// Nulls and DBNull sort before any record and equal each other; otherwise records order by
        /// key, so keys 3 and 9 give a negative result. A non-null argument of another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public int Compare(object x, object y) {
            if ((x == null) || (x is DBNull)) {
                if ((y == null) || (y is DBNull)) return 0;
                else return -1;
            } else if ((y == null) || (y is DBNull)) {
                return 1;
            } else {
                return ((BDOrganizationFilterCustomColumn)x).OrganizationFilterCustomColumnSys.CompareTo(((BDOrganizationFilterCustomColumn)y).OrganizationFilterCustomColumnSys);
            }
        }
        public int Compare(BDOrganizationFilterCustomColumn x, BDOrganizationFilterCustomColumn y) {
            // Upcasts so the typed overload reuses the null rules instead of resolving back to
            // itself.
            return this.Compare((object)x, (object)y);
        }

        #endregion IComparer Members

        #region IBasicData Members

        void IBasicData.Initialize(DataRow row) {
            throw new Exception("The method or operation is not implemented.");
        }

        int IBasicData.Sys {
            get { return OrganizationFilterCustomColumnSys; }
        }

        string IBasicData.Name {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        bool IBasicData.CurrentValue {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        #endregion IBasicData Members

        #region ICloneable Members

        public object Clone() {
            // The initializer may set the private fields because it runs inside the class, and all
            // four values are copied into the new record.
            return new BDOrganizationFilterCustomColumn() {
                organizationFilterCustomColumnSys = this.organizationFilterCustomColumnSys,
                organizationFilterSys = this.organizationFilterSys,
                customColumnSys = this.customColumnSys,
                allCustomColumnOptions = this.allCustomColumnOptions
            };
        }
        #endregion
    }

}
