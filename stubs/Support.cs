// Stand-in for the maker's Syrofen.Support libraries (progress, tracing, texts and graphic resources) and for
// Syrofen.LicensingFacade's platform type: tracing goes to System.Diagnostics.Trace, texts are their names, and no
// graphic resource is held.
using System.Diagnostics;

namespace Syrofen.Support.User
{
	public interface IProgressIndicator
	{
		bool CanCancel { get; set; }
	}

	public class NullProgressIndicator : IProgressIndicator
	{
		public bool CanCancel { get; set; }
	}
}

namespace Syrofen.Support.Library
{
	public enum HmTraceLevel
	{
		Error,
		Info
	}

	public static class TraceLibrary
	{
		public static void WriteLine(HmTraceLevel level, string message)
		{
			Trace.WriteLine(message, level.ToString());
		}
	}
}

namespace Syrofen.Support.Support
{
	public class GraphicResourceManager
	{
		public static readonly GraphicResourceManager Current = new GraphicResourceManager();

		public object this[string name]
		{
			get { return null; }
		}
	}

	public class TextManager
	{
		public static readonly TextManager Current = new TextManager();

		public string this[string name, string[] args]
		{
			get { return string.Format(name, args); }
		}
	}
}

namespace Syrofen.LicensingFacade
{
	public enum LicensePlatformType
	{
		DotNet
	}
}
