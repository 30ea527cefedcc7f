/*
 * Tests drive the ExifControlStub through its ExifControl interface against real files that
 * ImageSharp makes in a temporary folder. Each test builds a small JPEG, sets fields on one
 * control, writes them, and reads the file back with a fresh control so that only what reached the
 * file is checked. xUnit makes a new instance per test, so each test gets its own folder, and
 * Dispose deletes it.
 */
using System;
using System.IO;
using CalraLor.Stubs;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

namespace CalraLor.Tests
{
	public class ExifControlTests : IDisposable
	{
		private readonly string m_Folder = Directory.CreateTempSubdirectory().FullName;

		public void Dispose()
		{
			Directory.Delete(this.m_Folder, true);
		}

		private string MakeJpeg()
		{
			string path = Path.Combine(this.m_Folder, "photo.jpg");
			using (Image<Rgb24> image = new Image<Rgb24>(8, 8))
			{
				image.Metadata.ExifProfile = new ExifProfile();
				// Gives the JPEG an EXIF profile that every test starts from, so GetAllExifData
				// has a known value besides the ones a test sets.
				image.Metadata.ExifProfile.SetValue(ExifTag.ExifVersion, new byte[] { 48, 50, 51, 50 });
				image.SaveAsJpeg(path);
			}
			return path;
		}

		private static object ReadParam(string path, string name)
		{
			// A new control holds no fields yet, so whatever it returns must have come from the
			// file.
			ExifControl reader = new ExifControlStub();
			Assert.Equal(true, reader.ReadExifInfo(path));
			return reader.GetParam(name);
		}

		[Fact]
		public void FieldsSetAndWrittenAreReadBackByAnotherControl()
		{
			string path = this.MakeJpeg();
			ExifControl control = new ExifControlStub();
			Assert.Equal(true, control.ReadExifInfo(path));
			control.SetParam("Artist", "Ann");
			control.SetParam("Caption", "Harbour");
			Assert.Equal(true, control.WriteMetaDataToImage(path));

			ExifControl reader = new ExifControlStub();
			Assert.Equal(true, reader.ReadExifInfo(path));
			Assert.Equal("Ann", reader.GetParam("Artist"));
			Assert.Equal("Harbour", reader.GetParam("Caption"));
			// One Tag=value line per EXIF value. An array value such as ExifVersion has its items
			// joined by spaces.
			Assert.Equal("Artist=Ann\nExifVersion=48 50 51 50\n", reader.GetAllExifData());
		}

		[Fact]
		public void EachWriteLeavesTheOtherProfileAndRemovesAClearedOne()
		{
			string path = this.MakeJpeg();
			ExifControl control = new ExifControlStub();
			control.SetParam("Make", "Acme");
			control.SetParam("City", "Oslo");
			control.WriteMetaDataToImage(path);

			// Each write replaces only the profiles it is given and leaves the others in the file.
			// Writing a cleared profile removes its fields, which is why Make and then City come
			// back null.
			control.ClearExif();
			Assert.Equal(true, control.WriteIptcToImage(path));
			Assert.Equal("Acme", ReadParam(path, "Make"));

			control.ClearIptc();
			control.WriteExifInfo(path);
			Assert.Null(ReadParam(path, "Make"));
			Assert.Equal("Oslo", ReadParam(path, "City"));

			control.SetParam("Make", "Acme");
			Assert.Equal(true, control.WriteExifToImage(path));
			Assert.Equal("Oslo", ReadParam(path, "City"));
			control.WriteIptcToImage(path);
			Assert.Null(ReadParam(path, "City"));
		}

		[Fact]
		public void ParseTextFillsHeldFieldsAndKeepsOtherPlaceholders()
		{
			ExifControl control = new ExifControlStub();
			control.SetParam("Make", "Acme");
			control.SetParam("Keywords", "sea");
			control.SetParam("Keywords", "boats");
			// Repeated Keywords values are joined with commas. %Model% has no value, so it stays
			// as written. The lone % in 100% has no name before a closing %, so the pattern never
			// matches it.
			Assert.Equal("Acme: sea, boats %Model% 100%", control.ParseText("%Make%: %Keywords% %Model% 100%"));
		}

		[Fact]
		public void MissingFilesTextFilesAndUnknownNamesFail()
		{
			string missing = Path.Combine(this.m_Folder, "missing.jpg");
			string text = Path.Combine(this.m_Folder, "notes.txt");
			File.WriteAllText(text, "not an image");
			ExifControl control = new ExifControlStub();
			control.SetParam("Artist", "Ann");

			Assert.Equal(false, control.ReadExifInfo(missing));
			Assert.Equal(false, control.ReadExifInfo(text));
			// A failed read returns before it replaces the held profiles, so Artist survives.
			Assert.Equal("Ann", control.GetParam("Artist"));
			Assert.Equal(false, control.WriteMetaDataToImage(missing));
			Assert.Equal(false, control.WriteExifToImage(text));
			// WriteExifInfo does not catch, so the missing file's IOException reaches the caller.
			Assert.ThrowsAny<IOException>(() => control.WriteExifInfo(missing));
			Assert.Throws<ArgumentException>(() => control.SetParam("NoSuchField", "x"));
		}
	}
}
