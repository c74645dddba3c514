using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;

namespace LorraVan.Support
{
	/// <summary>
	/// Summary description for ValidateIdNumber.
	/// 
	/// Format is: '+Yy+Mm+Dd+Gggg+0+Acccc+Check'
	/// 
	/// Y - Year, y
	/// M - month, m
	/// D - day, d,
	/// G - gender, 
	/// A -race
	/// </summary>
	public class ValidateIdNumber
	{
		//Member varialbes
		private StringCollection _errorCollection=null;	

		//Constructors
		public ValidateIdNumber()
		{
			_errorCollection = new StringCollection();
		}

		//Properties
		public StringCollection ErrorCollection
		{
			get{return _errorCollection;}
		}

		//Member Methods
		private void CheckLength(string IdNumber)
		{
			if ((IdNumber.Length == 13)==false)
			{
				_errorCollection.Add("Id number must be 13 characters long.");
			}
		}

		private void CheckNumeric(string IdNumber)
		{
			for (int i = 0; i < IdNumber.Length; i++)
			{
				try
				{
					Convert.ToInt32(IdNumber[i].ToString());
				}
				catch
				{
					_errorCollection.Add("All characters must be numeric");
					return;
				}
			}
		}

		private void CheckDate(string IdNumber)
		{
			try
			{
				string strDate = IdNumber.Substring(0, 2) +
					"-" + IdNumber.Substring(2, 2) +
					"-" + IdNumber.Substring(4, 2);
				DateTimeFormatInfo dateInfo = new DateTimeFormatInfo();
				dateInfo.ShortDatePattern = "yy-MM-dd";
				dateInfo.LongDatePattern = "yy-MM-dd";
				dateInfo.DateSeparator = "-";

				DateTime myDate = Convert.ToDateTime(strDate ,dateInfo);
			}
			catch
			{
				_errorCollection.Add("Date is in the incorect format");
			}
		}

		private void CheckGender(string IdNumber)
		{
			
		}

		private void CheckDigit(string IdNumber)
		{
			int iSum=0;
			int tmpInt=0;
			int tmpIdDigit=0;
			int tmpCheckDigit=0;

			try
			{
				// Check digit
				for(int i = 0; i < IdNumber.Length - 1; i++)
				{
					tmpIdDigit = Convert.ToInt32(IdNumber[i].ToString());
					if (i % 2 == 0)
					{
						iSum += tmpIdDigit;
					}
					else
					{
						tmpInt = tmpIdDigit * 2;
						iSum = iSum + tmpInt / 10 + tmpInt % 10;
					}   
				}

				if (iSum % 10 != 0) 
					tmpCheckDigit = 10 - (iSum % 10 );        

				if (IdNumber.Length == 13)
				{
					if (tmpCheckDigit != Convert.ToInt32(IdNumber[12].ToString()))
						_errorCollection.Add("Check digit failed.");
				}
				else
					_errorCollection.Add("Check digit failed.");
			}
			catch
			{
				_errorCollection.Add("Check digit failed.");
			}
		}

		public bool CheckIdNumber(string IdNumber)
		{
			_errorCollection.Clear();
			CheckLength(IdNumber);
			CheckNumeric(IdNumber);
			CheckDate(IdNumber);
			CheckGender(IdNumber);
			CheckDigit(IdNumber);

			return _errorCollection.Count == 0;
		}
		
		/// <summary>
		/// Generates DateTime from ID Number. 
		/// </summary>
		/// <param name="idNumber">String containing the ID number</param>
		/// <returns>Derived Date</returns>
		public DateTime GenerateBirthdateFromID(string idNumber)
		{
			if (idNumber == null)
				throw new ArgumentNullException("IDNumber");

			if (idNumber.Length < 6)
				throw new ArgumentException("Specified ID number must be of at least 6 characters", 
					"IDNumber");

			// First encode the year, two digits; this is in the first two positions
			// of the string
			int year = System.Convert.ToInt32(idNumber.Substring(0, 2));
			// The month is in the second two positions
			int month = System.Convert.ToInt32(idNumber.Substring(2, 2));
			// Finally, the day of the month in the third two positions
			int day = System.Convert.ToInt32(idNumber.Substring(4, 2));

			// Check whether month value makes sense
			if ((month < 1) || (month > 12)) 
				throw new System.Exception("Month must be a value between 1 and 12");

			// Check whether the day value makes sense
			if ((day < 1) || (day > 31))
				throw new System.Exception("Day must be a value between 1 and 31");

			// Two digit years up to the current year are taken as 20xx, all others as 19xx
			if ( 2000 + year <= DateTime.Today.Year )
				year = 2000 + year;
			else
				year = 1900 + year;

			DateTime birthDate = new DateTime(year, month, day);
			return birthDate;			
		}
	}
}
