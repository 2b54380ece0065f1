/*
 * Static file helpers for the import/export tool. They resolve and create the reports and
 * databases folders under the application folder, delete old report files, and open the import and
 * export popups. They also build save and open file dialogs. GetDestinationDialogInternal creates
 * the dialog for a content type, sets its filter and makes sure its start folder exists. The three
 * path getters show that dialog and return the chosen file name. The report getter also proposes
 * the next free numbered report name.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using BaseConnectionModule.CommonControls;
namespace BaseConnectionModule.BusinessObjects
{
    public class FileUtil : BIMCommonUtils.CommonFileUtils
    {
        /// <summary>
        /// Holds the same resource value as reportFileName; it is only used as the dialog's first
        /// file name, which is replaced before the dialog opens.
        /// </summary>
        public static String ReportFileNale = BaseConnectionModule.Resources.CommonStrings.ReportFileName;

        //Расширение формата файла профила подключения (без точки)
        public static String ProgramFileExtension = BaseConnectionModule.Resources.CommonStrings.ApplicationFileEx;

        //Расширение формата файла экспорта базы данных (без точки)
        public static String ExportFileExtension = BaseConnectionModule.Resources.CommonStrings.DataBaseExportFileEx;

        //Расширение формата файла отчета системы импорта/экспорта базы данных (без точки)
        public static String ReportFileExtension = BaseConnectionModule.Resources.CommonStrings.ReportFileEx;

        private static String reportFileName = BaseConnectionModule.Resources.CommonStrings.ReportFileName;

        public static String GetApplicationTemporaryReportsFolder()
        {
            //Папка развертывания данных
            String applicationFolder;

            //Итоговая папка хранения файлов отчета
            String result;

            //Получаем папку развертывания данных
            applicationFolder = GetApplicationFolder(BaseConnectionModule.Resources.CommonStrings.ApplicationFolder);

            // The reports folder sits directly under the application folder. CreateFolder runs on
            // every call, so callers can rely on the path before they write to it.
            result = Path.Combine(applicationFolder, BaseConnectionModule.Resources.CommonStrings.ReportFolder);
            CreateFolder(result);
            return result;
        }

        //Путь к папке хранения файлов баз данных
        public static String GetApplicationDataBasesFolder()
        {
            //Папка развертывания данных
            String applicationFolder;

            String result;

            //Получаем папку развертывания данных
            applicationFolder = GetApplicationFolder(BaseConnectionModule.Resources.CommonStrings.ApplicationFolder);

            // Built the same way as the reports folder, but with the databases subfolder name.
            result = Path.Combine(applicationFolder, BaseConnectionModule.Resources.CommonStrings.DataBasesFolder);
            CreateFolder(result);
            return result;
        }

        //Очистка папки хранения файлов-отчетов
        public static void ClearTemporaryReportsFolder()
        {
            String folder = GetApplicationTemporaryReportsFolder();
            // Only files directly in the reports folder are listed; subfolders are not searched.
            var files = Directory.GetFiles(folder);
            for (int i = 0; i < files.Length; i++)
            {
                String filePath = files[i];
                // The whole lowercased path is tested with Contains, so a file matches if the
                // extension text appears anywhere in it, not only at the end.
                if (filePath.ToLower().Contains(BaseConnectionModule.Resources.CommonStrings.ReportFileEx))
                {
                    // A delete that fails, for example on a locked file, is ignored so the
                    // remaining files are still processed.
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch
                    {
                    }
                }
            }
        }

        //Метод открытия окна импорта
        public static bool Import()
        {
            bool result = false;
            ImportExportOptions options = new ImportExportOptions();
            options.WorkType = CommonControls.ImportExportOptions.WorkTypeEnum.IMPORT;
            Window window = ControlsUtil.ConstructPopUp(options);
            window.Height = (options.Height + 10);
            window.Width = (options.Width + 10);
            // The import source is chosen before the window is shown. If it stays null or empty,
            // the popup is never displayed and the method returns false.
            options.SetImportSource();
            if (options.ImportSource != String.Empty && options.ImportSource != null)
            {
                window.ShowDialog();
                result = true;
            }
            return result;
        }

        //Метод открытия окна экспорта
        public static void Export()
        {
            // Unlike Import, no source check is made, so the export popup is always shown.
            ImportExportOptions options = new ImportExportOptions();
            options.WorkType = CommonControls.ImportExportOptions.WorkTypeEnum.EXPORT;
            Window window = ControlsUtil.ConstructPopUp(options);
            window.Height = (options.Height + 10);
            window.Width = (options.Width + 10);
            window.ShowDialog();
        }

        //Путь к файлу-отчету для вывода результатов работы системы импорта/экспорта
        public static string GetReportDestinationFilePath()
        {
            SaveFileDialog dialog = (SaveFileDialog) GetDestinationDialogInternal(ContentEnum.ReportFile, true);
            dialog.Filter = BaseConnectionModule.Resources.CommonStrings.ReportWindowFilter;
            dialog.ValidateNames = true;
            dialog.FileName = ReportFileNale;
            dialog.RestoreDirectory = true;
            dialog.OverwritePrompt = true;
            // InitialDirectory was set, and created if missing, by GetDestinationDialogInternal,
            // so listing it here does not fail on a missing folder.
            string[] fileNames = Directory.GetFiles(dialog.InitialDirectory);
            int indexX = 0;
            int indexZ = 0;
            int indexV = 0;
            String beforeFileName = String.Concat("", reportFileName);
            String justName = String.Empty;
            // Finds the highest number already used after the base report name. For files whose
            // text after the base name, minus the extension, parses as 2 and 7, indexZ ends at 7.
            // Names that do not parse are skipped.
            foreach (String fileName in fileNames)
            {
                indexX = 0;
                if (!fileName.Contains(beforeFileName))
                {
                    continue;
                }
                if (fileName.Contains(ReportFileExtension) || fileName.Contains(ReportFileExtension.ToUpper()))
                {
                    // indexX points just past the first occurrence of the base name, so justName
                    // is the rest of the path from there.
                    indexX = fileName.IndexOf(beforeFileName) + beforeFileName.Length;
                    justName = fileName.Substring(indexX, (fileName.Length - indexX));
                    justName = justName.Replace(ReportFileExtension, String.Empty);
                    if (int.TryParse(justName, out indexV) && indexV > indexZ)
                    {
                        indexZ = indexV;
                    }
                }
            }
            // With no numbered reports indexZ stays 0, so the proposed name ends in 1. In the
            // example above it ends in 8. No extension is added here.
            dialog.FileName = reportFileName + (indexZ + 1).ToString();
            // On cancel, an empty string is returned so callers can tell that the user declined.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return String.Empty;
            }
            // After OK the extension is appended when the typed name lacks it, so the returned
            // path always contains it.
            if (!dialog.FileName.Contains(ReportFileExtension))
            {
                dialog.FileName = (String)(dialog.FileName + ReportFileExtension);
            }
            return dialog.FileName;
        }

        //Путь к файлу для экспорта базы данных
        public static String GetExportDestinationFilePath(ContentEnum type)
        {
            SaveFileDialog dialog = (SaveFileDialog) GetDestinationDialogInternal(type, true);
            // The dialog result is not checked; the caller gets whatever FileName holds after the
            // dialog closes.
            dialog.ShowDialog();
            return dialog.FileName;
        }

        //Путь к файлу для импорта базы данных
        public static String GetImportDestinationFilePath(ContentEnum type)
        {
            OpenFileDialog dialog = (OpenFileDialog) GetDestinationDialogInternal(type, false);
            dialog.ShowDialog();
            return dialog.FileName;
        }

        //Обеспечивает создание необходимого диалога сохранения/открытия файла
        private static FileDialog GetDestinationDialogInternal(ContentEnum type, bool isSaveDialog)
        {
            FileDialog dialog;
            string path;

            if (isSaveDialog)
            {
                dialog = new SaveFileDialog();
            }
            else
            {
                dialog = new OpenFileDialog();
            }
            path = String.Empty;

            // All three content types start in the same documents folder and differ only in
            // filter. A value outside the enum leaves path empty, and Directory.CreateDirectory
            // throws on an empty path.
            switch (type)
            {
                case ContentEnum.ExportFile:
                    path = GetApplicationDocumentsFolder(BaseConnectionModule.Resources.CommonStrings.ApplicationFolder);
                    dialog.Filter = string.Concat(BaseConnectionModule.Resources.CommonStrings.DataBaseExportFileName, "", ExportFileExtension);
                    break;
                case ContentEnum.ReportFile:
                    path = GetApplicationDocumentsFolder(BaseConnectionModule.Resources.CommonStrings.ApplicationFolder);
                    dialog.Filter = BaseConnectionModule.Resources.CommonStrings.ReportWindowFilter;
                    break;
                case ContentEnum.ConnectionFile:
                    path = GetApplicationDocumentsFolder(BaseConnectionModule.Resources.CommonStrings.ApplicationFolder);
                    dialog.Filter = string.Concat(BaseConnectionModule.Resources.CommonStrings.ApplicationFileName, "", ProgramFileExtension);
                    break;
            }

            // The start folder is created here so the dialog and the later Directory.GetFiles call
            // both find it.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            dialog.InitialDirectory = path;
            return dialog;
        }

        /// <summary>
        /// Selects the filter in GetDestinationDialogInternal; ReportFile is the value used by
        /// GetReportDestinationFilePath.
        /// </summary>
        public enum ContentEnum : int
        {
            ConnectionFile = 0,
            ExportFile = 1,
            ReportFile = 2,
        }
    }
}
