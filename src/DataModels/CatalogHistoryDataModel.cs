namespace Sydalin.DAM.TopMenu.DataModels
{
    /// <summary>
    /// Holds the catalog history data.
    /// </summary>
    internal struct CatalogHistoryDataModel
    {
        /// <summary>
        /// Gets the path.
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogHistoryDataModel"/> struct.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="fileName">Name of the file.</param>
        public CatalogHistoryDataModel(string path, string fileName)
        {
            // As a struct, a default instance has both Path and FileName null, so readers of
            // history entries should be ready for null.
            Path = path;
            FileName = fileName;
        }
    }
}
