// Stand-in for ZipStorer, the single-file zip library the app vendored (not in the tree, not served):
// the members ItemsService calls, reading through System.IO.Compression.ZipArchive.
using System.Collections.Generic;
using System.Linq;

namespace System.IO.Compression
{
	public class ZipStorer : IDisposable
	{
		readonly ZipArchive archive;

		ZipStorer (ZipArchive archive) { this.archive = archive; }

		public struct ZipFileEntry
		{
			public string FilenameInZip;
		}

		/// <summary>
		/// The stream stays open after Close here; ZipStorer closes it.
		/// </summary>
		public static ZipStorer Open (Stream stream, FileAccess access) =>
			new ZipStorer (new ZipArchive (stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update, true));

		public List<ZipFileEntry> ReadCentralDir () =>
			archive.Entries.Select (e => new ZipFileEntry { FilenameInZip = e.FullName }).ToList ();

		public bool ExtractFile (ZipFileEntry entry, Stream destination)
		{
			var found = archive.GetEntry (entry.FilenameInZip);
			if (found == null)
				return false;
			using (var source = found.Open ())
				source.CopyTo (destination);
			return true;
		}

		public void Close () => archive.Dispose ();

		public void Dispose () => Close ();
	}
}
