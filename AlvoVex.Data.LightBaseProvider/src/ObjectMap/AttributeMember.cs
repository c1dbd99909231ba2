/*
 * Wraps one LBCOM field of a base as an object member and converts between the field's stored
 * values and .NET values. Every read or write first restores the view captured at construction,
 * then addresses the repetition given by iRepetition, which is 1-based and starts at 1.
 * ComplexCollectionItem moves iRepetition to walk rows. Reads return DBNull for an empty
 * repetition, otherwise a value chosen by field type, and then check the field's ErrorCode. Writes
 * dispatch first on the value's .NET type and then on the field type, storing dates as
 * day/month/year text and times as text shaped by the field mask.
 */
namespace AlvoVex.Data.LightBaseProvider.ObjectMap
{
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using LBCOMLib;
using AlvoVex.Data.LightBaseProvider.DataTypes;

	/// <summary>
	/// Primitive member encapsulating an LBCOM field.
	/// </summary>
	internal class AttributeMember:IObjectMember
	{
		#region Contructors
		/// <summary>
		/// Creates a new AttributeMember from a base member
		/// </summary>
		/// <param name="objField">LBCOM Field to encapsulate</param>
		/// <param name="objBase">LBCOM Base containing LBCOM Field</param>
		internal AttributeMember(LBCOM_Field objField, LBCOM_Base objBase)
		{
			this.objField = objField;
			this.objBase = objBase;
			// Remembers the base's active view at construction so ActivateMyView can switch back
			// to it, even if the shared base is moved to another view later.
			sViewName = objBase.ActiveOL;
		}
		
		protected LBCOM_Field objField;
		protected LBCOM_Base objBase;
		protected string sViewName;
		/// <summary>
		/// Repetition index passed to every get_ and set_ call on the field; subclasses change it
		/// to address other rows.
		/// </summary>
		protected int iRepetition = 1;
		#endregion
		#region Private Methods
		/// <summary>
		/// Restaura a visão do bd que é referente ao atributo atual
		/// </summary>
		private void ActivateMyView()
		{
			// RestoreOL is only called when the active view differs, so repeated access under the
			// same view costs no switch.
			if (objBase.ActiveOL != sViewName)
				objBase.RestoreOL(sViewName);
		}
		#endregion
		#region IObjectMember implementation
		public bool IsUnique 
		{
			get 
			{
				// Unique is one bit of IndexType, so the mask tests that bit whatever other key
				// bits are set.
				return (objField.IndexType & LBCOMLib.LBWKeyType.lbwKeyUnique)
					!= LBCOMLib.LBWKeyType.lbwKeyNone;
			}
		}
		public bool IsAutoNumbered 
		{
			get {return objField.IsAutoNumbered;}
		}
		public bool ReadOnly 
		{
			// Auto-numbered fields are reported read-only; FillSchema copies this into
			// DataColumn.ReadOnly.
			get {return objField.IsAutoNumbered;}
		}
		/// <summary>
		/// No cached state to refresh here; ComplexCollectionItem overrides it to reload its row
		/// count.
		/// </summary>
		public virtual void Sincronize()
		{
		}

		/// <summary>
		/// Alias usado no Banco de Dados
		/// </summary>
		public string Name 
		{
			get{return objField.Alias;}
		}

		/// <summary>
		/// Label do atributo no banco de dados, Descrição do atributo
		/// </summary>
		public string Description 
		{
			get{return objField.Name;}
		}
		
		
		
		/// <summary>
		/// Type of the attribute as a string. Same as DataType.Name for primitive attributes
		/// but returns "Collection" or "Complex Type" for complex values
		/// </summary>
		public string DataTypeName 
		{
			get
			{				
				// Unknown field types give a placeholder text here, while DataType throws for
				// them.
				switch (objField.Type)
				{
					case LBWFieldType.lbwFieldString:
						return "string";
					case LBWFieldType.lbwFieldBool:
						return "bool";
					case LBWFieldType.lbwFieldCurrency:
						return "decimal";
					case LBWFieldType.lbwFieldDate:
						return "DateTime";
					case LBWFieldType.lbwFieldDouble:
						return "decimal";
					case LBWFieldType.lbwFieldFormula:
						return "object";
					case LBWFieldType.lbwFieldImage:
						return "Bitmap";
					case LBWFieldType.lbwFieldLong:
						return "long";
					case LBWFieldType.lbwFieldSound:
						return "SoundDataType";
					case LBWFieldType.lbwFieldText:
						return "Text";
					case LBWFieldType.lbwFieldTime:
						return "TimeSpan";
					case LBWFieldType.lbwFieldType_Memo:
						return "string";
					case LBWFieldType.lbwFieldType_Word:
						return "string";
					default:
						return "Unrecognized Data Type";
				}
			}
		}
		
		/// <summary>
		/// .NET Type of the attribute, check its value against System.TypeCode
		/// </summary>
		public System.Type DataType
		{
			get
			{
				switch (objField.Type)
				{
					case LBWFieldType.lbwFieldString:
						return typeof(string);
					case LBWFieldType.lbwFieldBool:
						return typeof(bool);
					case LBWFieldType.lbwFieldCurrency:
						return typeof(decimal);
					case LBWFieldType.lbwFieldDate:
						return typeof(DateTime);
					case LBWFieldType.lbwFieldDouble:
						return typeof(double);
					case LBWFieldType.lbwFieldFormula:
						return typeof(object);
					case LBWFieldType.lbwFieldImage:
						return typeof(Bitmap);
					case LBWFieldType.lbwFieldLong:
						// Long fields map to long only when auto-numbered and to int otherwise.
						if(objField.IsAutoNumbered == true)
							return typeof(long);
						else
							return typeof(int);
					case LBWFieldType.lbwFieldSound:
						return typeof(SoundDataType);
					case LBWFieldType.lbwFieldText:
						return typeof(string);
					case LBWFieldType.lbwFieldTime:
						return typeof(TimeSpan);
					case LBWFieldType.lbwFieldType_Memo:
						return typeof(string);
					case LBWFieldType.lbwFieldType_Word:						
						return typeof(string);
					default:
						throw new InvalidCastException("Type not recognized");
				}

			}
		}
		
		/// <summary>
		/// HighLighted Value 
		/// </summary>
		/// <param name="sStartTag">HTML Tag to start the pattern found</param>
		/// <param name="sEndTag"> HTML End tag </param>
		/// <returns>A HighLighted object value with HTML tags</returns>
		public object GetHighLightedValue(string sStartTag, string sEndTag)
		{			
			// The view must be active before highlighting, since the field is read through it.
			this.ActivateMyView();			
			string HighLight = null;

			HighLight = objField.get_HighLightedString(iRepetition, sStartTag, sEndTag).ToString();

			int iRet = objField.ErrorCode;
			// Codes -371 and -315 are let through and the highlighted string is returned; any
			// other nonzero code throws.
			if (iRet != 0 && iRet != -371 && iRet != -315)
			{
				throw new LightBaseException(objField.ErrorDescription, iRet);
			}
			if (objField.Type == LBWFieldType.lbwFieldBool)
			{
				// Boolean text is rewritten by plain replacement, so "<b>1</b>" becomes
				// "<b>true</b>".
				HighLight = HighLight.Replace("0", "false");
				HighLight = HighLight.Replace("1", "true");
			}
			return HighLight;
		}
		
		
		/// <summary>
		/// Valor primitivo do membro, Type.GetType(Value) equals DataType
		/// </summary>
		
		public object Value 
		{
			get
			{				
				this.ActivateMyView();
				object oRetVal;
				// An empty repetition yields DBNull for every field type, before any typed read is
				// tried.
				if (objField.get_IsEmpty(iRepetition))
				{
					oRetVal = DBNull.Value;
				}
				else
				{
					switch (objField.Type)
					{
						case LBWFieldType.lbwFieldString:
							oRetVal = objField.get_String(iRepetition);
							break;
						case LBWFieldType.lbwFieldBool:
							oRetVal = objField.get_Bool(iRepetition);
							break;
						case LBWFieldType.lbwFieldCurrency:
							// Currency is read as a double and converted to decimal, matching
							// DataType.
							oRetVal = (decimal)objField.get_Double(iRepetition);
							break;
						case LBWFieldType.lbwFieldDate:
							string sDate = objField.get_String(iRepetition);
							// An empty date string yields DateTime's default value rather than
							// DBNull.
							if (sDate == null || sDate.Equals(""))
								oRetVal = new DateTime(); // Equals 01/01/0001 00:00:00
							else
							{
								// Converts from 'dd/MM/yyyy' to System.DateTime
                                int iDay = Int32.Parse(sDate.Split('/')[0]);
                                // The pieces are read positionally as day, month, year, whatever
                                // the current culture's date order.
                                int iMonth = Int32.Parse(sDate.Split('/')[1]);
                                int iYear = Int32.Parse(sDate.Split('/')[2]);
								oRetVal = new DateTime(iYear, iMonth, iDay);
							}
							break;
						case LBWFieldType.lbwFieldDouble:
							oRetVal = objField.get_Double(iRepetition);
							break;
						case LBWFieldType.lbwFieldFormula:
							string sValue = objField.get_String(iRepetition);
							if (sValue == null)
								oRetVal = DBNull.Value;
							else
								oRetVal = sValue;
							break;
						case LBWFieldType.lbwFieldImage:
							// A null binary or one with no format gives DBNull; otherwise the byte
							// buffer is decoded into a Bitmap through a MemoryStream.
							LBCOMLib.LBCOM_Binary lbBinary = new LBCOM_BinaryClass();
							lbBinary = objField.get_Binary(iRepetition);
							if (lbBinary == null || lbBinary.Format == LBWBinaryFormat.lbwBinaryFormatNone)
								oRetVal = DBNull.Value;
							else
							{
								MemoryStream ms = new MemoryStream((byte[])lbBinary.Buffer);
								oRetVal = new Bitmap(ms);
							}
							break;
						case LBWFieldType.lbwFieldLong:
							oRetVal = objField.get_Long(iRepetition);
							break;
						case LBWFieldType.lbwFieldSound:							
							// The raw binary is handed to SoundDataType without a format check.
							LBCOMLib.LBCOM_Binary lbBinary1 = objField.get_Binary(iRepetition);
							oRetVal = new SoundDataType(lbBinary1);
							break;
						case LBWFieldType.lbwFieldText:
							oRetVal = objField.get_String(iRepetition);
							break;
						case LBWFieldType.lbwFieldTime:
							string sTime = objField.get_String(iRepetition);
							if (sTime == null || sTime.Equals(""))
								oRetVal = new TimeSpan();
							else
							{
								// "08:30" gives TimeSpan(8, 30, 0) and "08:30:15" gives
								// TimeSpan(8, 30, 15); seconds are read only when there are three
								// parts.
								string [] aTime = sTime.Split(':');
								int iHours = int.Parse(aTime[0]);
								int iMinutes = int.Parse(aTime[1]);
								int iSeconds = 0;
								if (aTime.Length == 3)
									iSeconds = int.Parse(aTime[2]);
								oRetVal = new TimeSpan(iHours, iMinutes, iSeconds);
							}
							break;
						case LBWFieldType.lbwFieldType_Memo:
							oRetVal = objField.get_String(iRepetition);
							break;
						case LBWFieldType.lbwFieldType_Word:
							// Word fields cannot be read, so a non-empty Word repetition throws
							// here.
							throw new NotSupportedException("Word field not supported yet!");
						default:
							throw new InvalidCastException("Type not recognized");
					}
				}
				int iRet = objField.ErrorCode;
				// -371 is always tolerated; -315 only when the read produced DBNull, so that code
				// on a non-empty read still throws.
				if (iRet != 0 && iRet != -371 
					&& !(iRet == -315 && oRetVal == DBNull.Value))
				{
					throw new LightBaseException(objField.ErrorDescription, iRet);
				}
				return oRetVal;
			}
			set 
			{
				this.ActivateMyView();
				// null and DBNull both mean "clear this repetition".
				if (value == null) value = DBNull.Value;

				if (value == DBNull.Value)
				{						
					// Clearing is only attempted when the repetition exists; for a repetition past
					// the last row nothing is done. A failed SetEmpty throws with the field's
					// error.
					if (objField.Rows >= iRepetition && !objField.SetEmpty(iRepetition))
					{
						throw new LightBaseException(objField.ErrorDescription,
							objField.ErrorCode);
					}
					return;
				}

				// DateTime and TimeSpan values are written as date or time text whatever the field
				// type, before the field-type switch is reached.
				if (value.GetType()== typeof(System.DateTime))
				{
                    objField.set_String(iRepetition, ToLBWDateType((System.DateTime)value));
					return;
				}
				
				if (value.GetType()== typeof(System.TimeSpan))
				{
					objField.set_String(iRepetition, ToLBWTimeType((System.TimeSpan)value, objField.Mask));
					return;
				}
				switch (objField.Type)
				{
					case LBWFieldType.lbwFieldDate:
						// Other values for a date field go through Convert.ToDateTime; an empty
						// string stores an empty string.
						if (value.ToString()!="")
						{
							DateTime dtValue = Convert.ToDateTime(value);
                            objField.set_String(iRepetition,ToLBWDateType(dtValue));
							return;
						}
						else
						{
							objField.set_String(iRepetition,"");
						}
						break;
					case LBWFieldType.lbwFieldTime:
						if (value.ToString()!="")
						{
							// Non-TimeSpan values are converted to DateTime and only the time of
							// day is kept, so "08:30" stores 08:30 formatted by the mask.
							TimeSpan tsValue = 
								Convert.ToDateTime(value).TimeOfDay;
							objField.set_String(iRepetition,
								ToLBWTimeType(tsValue,objField.Mask));
							return;
						}
						else
						{
							objField.set_String(iRepetition,"");
						}
						break;
					case LBWFieldType.lbwFieldImage:
						// A stream is decoded as a Bitmap only to learn its format; the stream's
						// own bytes are what gets stored. Any failure, including decoding, becomes
						// "Invalid Image Format".
						if (value is Stream)
						{
							try
							{	
								Bitmap objImage = new Bitmap((Stream)value);
								LBCOM_Binary objBinary = 
									BitmapToLBCOMImage(objImage, (Stream)value);
								objField.set_Binary(iRepetition,
									objBinary);
							}
							catch (Exception ex)
							{
								throw new LightBaseException("Invalid Image Format", ex);
							}
						}
						else
						{
							if (value is Bitmap)
							{			
								// A Bitmap is re-encoded in its original format so its bytes can
								// be copied into the binary.
								MemoryStream objStream = new MemoryStream();
								((Bitmap) value).Save(objStream, ((Bitmap) value).RawFormat);
								LBCOM_Binary objBinary = 
									BitmapToLBCOMImage((Bitmap) value, objStream);
								objField.set_Binary(iRepetition,
									objBinary);
							}
							else
							{
								// Any other value is stored as its string form.
								objField.set_String(iRepetition, value.ToString());
							}
						}
						break;
					case LBWFieldType.lbwFieldDouble:
					case LBWFieldType.lbwFieldCurrency:
						// An empty string is read as zero, and dots become commas before
						// conversion, so "12.5" becomes "12,5" and is then parsed with the current
						// culture.
						if (value is String)
						{
							if (((String)value) == "")
								value = "0.0";
							else
								value = ((String)value).Replace('.', ',');
						}
						// Currency is rounded to two places, so 3.14159 is stored as 3.14; both
						// types are stored as double.
						decimal dec = Convert.ToDecimal(value);
						// Currency is not defined in LBCOM, so it is rounded here
						if(objField.Type == LBWFieldType.lbwFieldCurrency)
							dec = decimal.Round(dec,2);
						objField.set_Double(iRepetition,Convert.ToDouble(dec));
						break;
					case LBWFieldType.lbwFieldBool:
						// An empty string leaves a boolean repetition unchanged; anything else
						// goes through Convert.ToBoolean.
						if (value.ToString()!="")
						{
							objField.set_Bool(iRepetition, 
								Convert.ToBoolean(value));
							return;
						}
						break;
					case LBWFieldType.lbwFieldSound:
						// Empty strings are ignored; any other value for a sound field throws.
						if (value.ToString()!="")
						{
							throw new NotSupportedException(
								"Sound field changes not supported yet!");
						}
						break;
					case LBWFieldType.lbwFieldType_Word:
						// Empty strings are ignored; any other value for a Word field throws.
						if (value.ToString()!="")
						{
							throw new NotSupportedException(
								"Word field not supported yet!");
						}
						break;					
					default:
						// Remaining field types, such as string, text, memo and long, receive the
						// value's string form.
						objField.set_String(iRepetition, value.ToString());
						break;
				}
			}
		}
		#endregion
		#region Auxiliary Methods
		/// <summary>
		/// Converte um Bitmap e um MemoryStream para um tipo 
		/// LBCOM_Binary
		/// </summary>
		/// <param name="objImage">Bitmap para ser convertido</param>
		/// <param name="objStream">MemoryStream para ser convertido</param>
		/// <returns>O Binary LBCOMLib Correspondente</returns>
		private static LBCOM_Binary BitmapToLBCOMImage(Bitmap objImage, Stream objStream)
		{
			// The whole stream is copied from position 0, so the Bitmap save or earlier reads that
			// moved the position do not matter.
			byte[] baBuffer = new byte[objStream.Length];
			objStream.Position = 0;
            objStream.Read(baBuffer, 0, (int)objStream.Length);
			LBCOM_Binary objBinary = new LBCOM_BinaryClass();
			
			// Format is set only for BMP, GIF, JPEG and TIFF; other raw formats keep the new
			// binary's default format.
			if (objImage.RawFormat.Equals(ImageFormat.Bmp))
			{
				objBinary.Format = LBWBinaryFormat.lbwBinaryFormatBMP;
			}
			if (objImage.RawFormat.Equals(ImageFormat.Gif))
			{
				objBinary.Format = LBWBinaryFormat.lbwBinaryFormatGIF;
			}
			if (objImage.RawFormat.Equals(ImageFormat.Jpeg))
			{
				objBinary.Format = LBWBinaryFormat.lbwBinaryFormatJPEG;
			}

			if (objImage.RawFormat.Equals(ImageFormat.Tiff))
			{
				objBinary.Format = LBWBinaryFormat.lbwBinaryFormatTIF;
			}
			objBinary.Buffer = baBuffer;
			return objBinary;
		}
		
		
		/// <summary>
		/// Gets the value as a Time mask String
		/// </summary>
		private string ToLBWTimeType(TimeSpan value, string sMask)
		{
			// Uses the Hours component, 0 to 23, so whole days of the TimeSpan are not written.
			string Hour = (value.Hours<10) ? "0"+value.Hours : ""+value.Hours;
			string Minutes = (value.Minutes<10) ? "0"+value.Minutes : ""+value.Minutes;
			// An 8-character mask writes seconds: 1 h 5 min 9 s gives "01:05:09", while any other
			// mask length gives "01:05".
			if (sMask.Length == 8)
			{
				string Seconds = (value.Seconds<10) ? "0"+value.Seconds : ""+value.Seconds;
				return Hour + ":" + Minutes + ":" + Seconds;
			}
			else
				return Hour + ":" + Minutes;
		}

        /// <summary>
        /// Converts the datetime to the LBCOM string
        /// </summary>
        private string ToLBWDateType(DateTime value)
        {
            // Day and month are padded to two digits while the year is written unpadded; Value's
            // getter reads this same day/month/year order back.
            string day = (value.Day < 10) ? "0" + value.Day : "" + value.Day;
            string month = (value.Month < 10) ? "0" + value.Month : "" + value.Month;
            
            return (day + "/" + month + "/" + value.Year);
        }
        #endregion       
        
        #region IObjectMemberType Members

        public virtual eMemberType Type
        {
            get
            {
                // ComplexCollectionItem overrides this to report itself as a complex member.
                return eMemberType.mtAttribute;
            }
        }

        #endregion
    }
}
