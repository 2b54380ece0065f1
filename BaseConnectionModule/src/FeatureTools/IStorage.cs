using System;

namespace FeatureTools
{
    /// <summary>
    /// Интерфейс сохранения данных
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// Сохранение данных
        /// </summary>
        /// <param name="Name"> Имя данных</param>
        /// <param name="Data"> Данные</param>
        UInt32 SetData(string Name,Byte[] Data); 
        /// <summary>
        /// Получения данных
        /// </summary>
        /// <param name="Name"> Имя данных</param>
        /// <param name="Data"> Данные</param>
        UInt32 GetData(string Name, out Byte[] Data);

    }
    /// <summary>
    /// Записи журнала
    /// </summary>
    public enum FT_LogEntry
    {
        /// <summary>
        /// Numbering starts at 9, so default(FT_LogEntry), which is 0, matches no member and
        /// Enum.GetName returns null for it.
        /// </summary>
        FTL_Default = 9, // Запись по умолчанию
        FTL_CanNotInitialize = 10, // Неудачное инициалищирование
        FTL_SystemInitialized = 11, // Система инициализирована
        FTL_SystemShutDown = 12, // Система выключилась
        FTL_ConnectionLostHandler = 13, // Соединение потеряно
        FTL_RecheckoutFailureHandler = 14, // Неудачное повторное соединение
        FTL_RecheckoutSucceecedHandler = 15, // Успешное повторное соединение
        FTL_ExitMethodCalled = 16, // Вызван метод выхода 
        FTL_BeforeExitCalled = 17, //  Вызов предварительного действия перед выходом
        FTL_ExitFunctionCalled = 18, // Вызвван метод выхода
        FTL_AS = 19, // Автосохранение
        FTL_AE = 20, // Автовыход
        FTL_ExternalOrder = 21, // Внешний заказ
        FTL_InternalOrder = 22, // Внутренний заказ
        FTL_LicenseFolder = 23, // Папка лицензий
        FTL_LicenseServer = 24, // Сервер лицензий 
        FTL_ApplicationMode = 25,
        FTL_AutosaveError = 26, // Ошибка сохранения 
        FTL_GetHostIdError = 27, // Ошибка получения Host ID
        FTL_SN_AlreadyMarked = 28, // Серийный номер уже помечен
        FTL_SN_Marking = 29, // Пометка серийного номера
        FTL_SN_Marking_Failed = 30,  // Пометка серийного номера не удалась
        FTL_SN_IsMarked = 31, // Серийный номер помечен
        FTL_SettingsOpened = 32, // Настройки открыты
        FTL_SettingsAccepted = 33, // Согласие с настройками
        FTL_SettingsAborted = 34, // Отмена изменения настроек
        /// <summary>
        /// Values run from 9 to 35 without gaps; a member added after this one without a value gets
        /// 36.
        /// </summary>
        FTL_ClosingByAppExc = 35
    }

    /// <summary>
    /// Ошибки
    /// </summary>
    public enum FT_MessageEvents_Errors
    {
        /// <summary>
        /// An unset field of this type reads 0, which is FT_ServerLost, so a default value looks
        /// like a real error.
        /// </summary>
        FT_ServerLost = 0, // Соединение потеряно
        FT_LicenseElementNotAvailable = 1, // Компонент лицензии недоступен
        FT_LicenseNotAvailable = 2, // Лицензия недоступна
        FT_CouldNotBorrowLicense = 3, // Не удалось взять лицензию во временное пользование
        FT_CouldNotReturnLicense = 4, // Не удалось вернуть лицензию
        FT_OtherLicenseError = 5, // Ошибка лицензии
        FT_BadHostID = 6, // Неверный HostID
        FT_LicenseDoesNotMatchApplication = 7, // Тип лицензии и программы не соответствует
        FT_ErrorInLicenseFile = 8, // Ошибки лицензионного файла
        FT_PlatformNotAllowedInLicense = 9, // Платформа не позволяет использовать лицензию
        FT_SoftwareAndLicenseVersionDoesNotMatch = 10, // Версия лицензии и программы не соответствует
        FT_DongleError = 11, // Ошибка донгла
        FT_FeatureNotFoundInLicenseFiles = 12, // Компонент не найден в лицензии
        FT_LicenseFileReadError = 13, // Ошибка чтения лицензионного файла
        FT_NetworkError = 14, // Сетевая ошибка
        /// <summary>
        /// Codes 0 to 15 overlap those of FT_MessageEvents_Info, so a bare number does not show
        /// which set it came from.
        /// </summary>
        FT_LicenseMarked = 15 // Лицензия помечена
    }
    /// <summary>
    /// Перечисления для информации
    /// </summary>
    public enum FT_MessageEvents_Info
    {
        /// <summary>
        /// An unset field of this type reads 0, which is FT_ConnectionLost.
        /// </summary>
        FT_ConnectionLost   = 0, // Соединение потеряно
        FT_ReCheckoutFailed = 1, // Неудачное повторное соединение
        FT_ReCheckoutSucceeded = 2, // Успешное повторное соединение
        FT_AlreadyBorrowed = 3, // Лицензия уже взята
        FT_BadDate = 4, //  Неверная дата
        FT_SystemDateChanged = 5, // Системная дата изменена
        FT_BorrowNotEnabledInLicense = 6,
        FT_BorrowCanNotBeReturned = 7,// Взятую лицензию нельзя вернуть
        FT_BorrowPeriodTooLong     = 8,// Слишком долгий срок заимствования
        FT_NotEnoughLicensesLeft = 9,// Недостаточно свободных лицензий
        FT_BorrowError = 10,// Ошибка заимствования
        FT_TooEarlyDate_LicenseNotActiveYet = 11,//  Лицензия ещё не активна
        FT_TooLateDate_LicenseExpired = 12,// Закончился срок деиствия
        FT_TerminalServerNotAllowed = 13,// Терминальный сервер не разрешён
        FT_VirtualMachinesNotAllowed = 14,// Виртуальные машины не разрешены
        /// <summary>
        /// Values are explicit, so reordering members keeps their numbers; renaming changes what
        /// Enum.Parse accepts.
        /// </summary>
        FT_UnknowError = 15 // Неизвестная ошибка
    }
}
