namespace Evtetro.WMS.Sync.Services
{
    /// <summary>
    /// Interface for File Service shared
    /// </summary>
	public interface IFileServiceShared
	{
		/// <summary>
		/// Hash the specified value and iterationCount.
		/// </summary>
		/// <returns>The hashed value.</returns>
		/// <param name="value">Value.</param>
		string Hash(string value, int iterationCount);

		/// <summary>
		/// Validates the hash of the specified value and goodHash.
		/// </summary>
		/// <returns><c>true</c>, if hash was validated, <c>false</c> otherwise.</returns>
		/// <param name="value">Value.</param>
		/// <param name="goodHash">Good hash.</param>
		bool ValidateHash(string value, string goodHash);

		/// <summary>
		/// Prepends the personal folder.
		/// </summary>
		/// <returns>The personal folder path.</returns>
		/// <param name="entry">Entry.</param>
		string PrependPersonalFolder(string entry);

		/// <summary>
		/// Checks if file exits.
		/// </summary>
		/// <returns><c>true</c>, if file exits, <c>false</c> otherwise.</returns>
        /// <param name="file"></param>
		bool FileExists(string file);

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <returns><c>true</c>, if file delete succeded, <c>false</c> otherwise.</returns>
        /// <param name="file"></param>
        bool FileDelete(string file);

        /// <summary>
        /// Determines if this specified file has size.
        /// </summary>
        /// <returns><c>true</c> if this file has size; otherwise, <c>false</c>.</returns>
        /// <param name="file"></param>
        bool FileHasSize(string file);
    }
}
