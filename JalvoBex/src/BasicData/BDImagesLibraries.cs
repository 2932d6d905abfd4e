/*
 * Image library record owned by an organization, with a nullable LastUsedImageSys and a Selected
 * flag that takes no part in ordering. Comparison puts null and DBNull first and then orders by
 * ImagesLibrarySys; both CompareTo overloads and the typed Compare route to the object Compare.
 * IBasicData reports Name as ImagesLibraryName and CurrentValue as always true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JalvoBex.DataAccess;
using HelperLibrary;

namespace JalvoBex.BasicData
{
	public class BDImagesLibraries : IComparable, IComparable<BDImagesLibraries>, IComparer, IComparer<BDImagesLibraries>, IBasicData
	{
		private int imagesLibrarySys;
		private int organizationSys;
		private string imagesLibraryName;
		private int? lastUsedImageSys;
		private bool selected;
		
		public bool Selected
		{
			get {return selected;}
			set {selected = value;}
		}
		public int ImagesLibrarySys
		{
			get {return imagesLibrarySys;}
			set {imagesLibrarySys = value;}
		}
		public int OrganizationSys
		{
			get {return organizationSys;}
			set {organizationSys = value;}
		}
		public string ImagesLibraryName
		{
			get {return imagesLibraryName;}
			set {imagesLibraryName = value;}
		}
		public int? LastUsedImageSys
		{
			get {return lastUsedImageSys;}
			set {lastUsedImageSys = value;}
		}

		public BDImagesLibraries()
		{
		}

		#region IComparable members
		public int CompareTo(object obj)
		{
			return this.Compare(this, obj);
		}
		#endregion

		#region IComparable<BDImagesLibraries> members
		public int CompareTo(BDImagesLibraries other)
		{
			return this.Compare(this, other);
		}
		#endregion
            
		#region IComparer members
		
		/// <summary>
		/// Example: two libraries with ImagesLibrarySys 2 compare as 0, while null against any
		/// library gives -1.
		/// </summary>
		public int Compare(object x, object y)
		{
			if (x == null || x is DBNull)
			{
				if (y == null || y is DBNull)
					return 0;
				return -1;
			}
			if (y == null || y is DBNull)
				return 1;
			return ((BDImagesLibraries)x).ImagesLibrarySys.CompareTo(((BDImagesLibraries)y).ImagesLibrarySys);
		}
		#endregion
		
		#region IComparer<BDImagesLibraries> members
		/// <summary>
		/// Boxes the arguments so every comparison path shares the object Compare.
		/// </summary>
		public int Compare(BDImagesLibraries x, BDImagesLibraries y)
		{
			return this.Compare((object)x, (object)y);
		}
		#endregion

		#region IBasicData members
		void IBasicData.Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		int IBasicData.Sys => this.ImagesLibrarySys;

		string IBasicData.Name => this.ImagesLibraryName;

		bool IBasicData.CurrentValue { get { return true; } }
		#endregion

		/// <summary>
		/// Falls back to the base ToString, which gives the type name, when the library has no
		/// name, rather than to an empty string.
		/// </summary>
		public override string ToString() { return this.ImagesLibraryName ?? base.ToString(); }
	}
}
