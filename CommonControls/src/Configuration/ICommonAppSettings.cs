/*
 * Declares a settings contract that can load, reload or save everything or a single member, and
 * that holds a working folder name, version text and a reference to a settings object.
 */
using System;
using System.Linq.Expressions;
using System.Configuration;
using System.Windows;

namespace CommonControls.Configuration
{
    public interface ICommonAppSettings
    {
        void Load();
        void ReLoad();
        /// <summary>
        /// The member is chosen with a lambda, such as () =&gt; VersionInfo.
        /// </summary>
        void LoadMemberOnly(Expression<Func<object>> propertyNameLambda);

        void Save();
        void SaveMemberOnly(Expression<Func<object>> propertyNameLambda);

        string WorkingFolderName { get; set; }
        string VersionInfo { get; set; }

        ICommonAppSettings ThisReference { get; set; }

    }
}
