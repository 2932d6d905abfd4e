/*
 * Image record with upload metadata, raw bytes and two extra flags, Selected and InUse, none of
 * which affect ordering. Comparison goes through the object Compare, which puts null and DBNull
 * first and then orders by ImageSys. IBasicData maps Sys to ImageSys and Name to FileName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JalvoBex.DataAccess;
using HelperLibrary;

namespace JalvoBex.BasicData
{
	public class BDImages : IComparable, IComparable<BDImages>, IComparer, IComparer<BDImages>, IBasicData
	{
		private int imageSys;
		private string fileName;
		private string uploadedFileName;
		private int? uploadedBySys;
		private int? currentValue;
		private int? imagesLibrarySys;
		private DateTime? dateUploaded;
		private byte[] imageData;
		private long? imageLength;
		private bool selected;
		private bool inUse;
		
		public bool Selected
		{
			get {return selected;}
			set {selected = value;}
		}
		public bool InUse
		{
			get {return inUse;}
			set {inUse = value;}
		}
		public int ImageSys
		{
			get {return imageSys;}
			set {imageSys = value;}
		}
		public string FileName
		{
			get {return fileName;}
			set {fileName = value;}
		}
		public string UploadedFileName
		{
			get {return uploadedFileName;}
			set {uploadedFileName = value;}
		}
		public int? UploadedBySys
		{
			get {return uploadedBySys;}
			set {uploadedBySys = value;}
		}
		/// <summary>
		/// A nullable int, unrelated to the bool IBasicData.CurrentValue. That member is
		/// implemented explicitly and always returns true, whatever this property holds.
		/// </summary>
		public int? CurrentValue
		{
			get {return currentValue;}
			set {currentValue = value;}
		}
		public int? ImagesLibrarySys
		{
			get {return imagesLibrarySys;}
			set {imagesLibrarySys = value;}
		}
		public DateTime? DateUploaded
		{
			get {return dateUploaded;}
			set {dateUploaded = value;}
		}
		public byte[] ImageData
		{
			get {return imageData;}
			set {imageData = value;}
		}
		public long? ImageLength
		{
			get {return imageLength;}
			set {imageLength = value;}
		}

		public BDImages()
		{
		}

		#region IComparable members
		/// <summary>
		/// Passes this as x, so an instance compared with null yields 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.Compare(this, obj);
		}
		#endregion

		#region IComparable<BDImages> members
		public int CompareTo(BDImages other)
		{
			return this.Compare(this, other);
		}
		#endregion
            
		#region IComparer members
		
		/// <summary>
		/// Equal when both arguments are null or DBNull, negative when only x is, positive when
		/// only y is. Otherwise ImageSys decides, e.g. 4 against 9 gives a negative value.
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
			return ((BDImages)x).ImageSys.CompareTo(((BDImages)y).ImageSys);
		}
		#endregion
		
		#region IComparer<BDImages> members
		/// <summary>
		/// Boxes both arguments so typed and untyped callers get the same ordering.
		/// </summary>
		public int Compare(BDImages x, BDImages y)
		{
			return this.Compare((object)x, (object)y);
		}
		#endregion

		#region IBasicData members
		void IBasicData.Initialize(DataRow row)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		int IBasicData.Sys => this.ImageSys;

		string IBasicData.Name => this.FileName;

		bool IBasicData.CurrentValue { get { return true; } }
		#endregion
	}
}
