// Stands in for the registered ExifControl COM control, which can't be had off Windows: it holds
// one image's EXIF and IPTC fields in ImageSharp's profiles and reads and writes them in image files.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;
using SixLabors.ImageSharp.Metadata.Profiles.Iptc;

namespace CalraLor.Stubs
{
	public class ExifControlStub : ExifControl
	{
		private ExifProfile m_Exif = new ExifProfile();

		private IptcProfile m_Iptc = new IptcProfile();

		public object ReadExifInfo(string FileName)
		{
			IImageInfo info;
			try
			{
				info = Image.Identify(FileName);
			}
			catch (Exception e) when (e is IOException || e is ImageFormatException)
			{
				return false;
			}
			if (info == null)
			{
				return false;
			}
			this.m_Exif = info.Metadata.ExifProfile ?? new ExifProfile();
			this.m_Iptc = info.Metadata.IptcProfile ?? new IptcProfile();
			return true;
		}

		public object GetAllExifData()
		{
			return string.Concat(this.m_Exif.Values.Select(value => value.Tag + "=" + Format(value) + "\n"));
		}

		public object GetParam(string Name)
		{
			IExifValue exif = this.m_Exif.Values.FirstOrDefault(value => value.Tag.ToString() == Name);
			if (exif != null)
			{
				return Format(exif);
			}
			if (Enum.TryParse(Name, out IptcTag tag) && this.m_Iptc.GetValues(tag) is { Count: > 0 } values)
			{
				return string.Join(", ", values.Select(value => value.Value));
			}
			return null;
		}

		public void SetParam(string Name, string Value)
		{
			if (typeof(ExifTag).GetProperty(Name)?.GetValue(null) is ExifTag<string> exif)
			{
				this.m_Exif.SetValue(exif, Value);
			}
			else if (Enum.TryParse(Name, out IptcTag tag))
			{
				// A repeatable tag such as Keywords gains a value; any other is replaced.
				this.m_Iptc.SetValue(tag, Value);
			}
			else
			{
				throw new ArgumentException("No EXIF text field or IPTC field is named " + Name, nameof(Name));
			}
		}

		public object ParseText(string TheText)
		{
			return Regex.Replace(TheText, @"%(\w+)%", match => (string)this.GetParam(match.Groups[1].Value) ?? match.Value);
		}

		public void ClearExif()
		{
			this.m_Exif = new ExifProfile();
		}

		public void ClearIptc()
		{
			this.m_Iptc = new IptcProfile();
		}

		public object WriteMetaDataToImage(string FileName)
		{
			return this.TryWrite(FileName, true, true);
		}

		public object WriteExifToImage(string FileName)
		{
			return this.TryWrite(FileName, true, false);
		}

		public object WriteIptcToImage(string FileName)
		{
			return this.TryWrite(FileName, false, true);
		}

		public void WriteExifInfo(string FileName)
		{
			this.Write(FileName, true, false);
		}

		private object TryWrite(string FileName, bool exif, bool iptc)
		{
			try
			{
				this.Write(FileName, exif, iptc);
				return true;
			}
			catch (Exception e) when (e is IOException || e is ImageFormatException || e is NotSupportedException)
			{
				return false;
			}
		}

		private void Write(string FileName, bool exif, bool iptc)
		{
			using (Image image = Image.Load(FileName))
			{
				if (exif)
				{
					image.Metadata.ExifProfile = this.m_Exif.DeepClone();
				}
				if (iptc)
				{
					image.Metadata.IptcProfile = this.m_Iptc.DeepClone();
				}
				image.Save(FileName);
			}
		}

		private static string Format(IExifValue value)
		{
			object item = value.GetValue();
			return value.IsArray ? string.Join(" ", ((Array)item).Cast<object>()) : Convert.ToString(item);
		}
	}
}
