namespace BaseConnectionModule.Protection
{
	/// <summary>
	/// Класс для работы с папкой выполнения программы
	/// </summary>
	public class PathTool
	{
		/// <summary>
		/// Абсолютный путь к папке с файлом лицензии
		/// </summary>
        public static string LicenseFolder = string.Empty;

        /// <summary>
        /// Runs once on first use; later changes to WorkingFolderPath are not seen here.
        /// </summary>
        static PathTool()
        {
            LicenseFolder = CommonComponents.Data.DataHelper.WorkingFolderPath;
        }
    }
}
