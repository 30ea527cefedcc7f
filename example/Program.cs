using System;
using CalraLor.Stubs;

namespace CalraLor.Example
{
	internal static class Program
	{
		// dotnet run --project example -- photo.jpg [Name=Value ...]
		private static int Main(string[] args)
		{
			// Here the stand-in takes the place of `new ExifControl()`, which needs the COM control.
			ExifControl control = new ExifControlStub();
			if (!(bool)control.ReadExifInfo(args[0]))
			{
				Console.Error.WriteLine("Not an image: " + args[0]);
				return 1;
			}
			Console.Write(control.GetAllExifData());
			for (int i = 1; i < args.Length; i++)
			{
				string[] pair = args[i].Split('=', 2);
				control.SetParam(pair[0], pair[1]);
			}
			Console.WriteLine("Written: " + control.WriteMetaDataToImage(args[0]));
			Console.WriteLine(control.ParseText("%Make% %Model% by %Artist%: %Caption%"));
			return 0;
		}
	}
}
