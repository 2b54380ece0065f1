/*
 * Keeps application-wide static collections for the project browser: project view models, project
 * names and owners with placeholder first entries, time-range choices, and global, selected and
 * managed tag lists. The static constructor creates the add and remove tag commands, walks a
 * project sequence to fill the lists, and then builds ManageTags from GlobalTags. The instance
 * handler OnGetUserProjectsCompleted replaces AllProjects when a project query finishes. Bindings
 * share this state across every instance because nothing here is per-object except that handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BIM.PlatformAccessLayer;
using BIM.PlatformAccessLayer.NorvaRoPlatform;

namespace Platform.ViewModel
{
    /// <summary>
    /// Pairs a tag name with a selection flag for the ManageTags list.
    /// </summary>
    class Tag
    {
        public bool IsSelected { get; set; }

        public string TagName { get; set; }
    }
    class ProjectsDataSource
    {
        #region Properties
    
        private static ObservableCollection<TreeView.ProjectViewModel> _allProjects = new ObservableCollection<TreeView.ProjectViewModel>();
        public static ObservableCollection<TreeView.ProjectViewModel> AllProjects
        {
            get { return _allProjects; }
            set { _allProjects = value; }
        }
    
        /// <summary>
        /// The prompt text sits at index 0, ahead of any project name added later.
        /// </summary>
        private static ObservableCollection<string> _projectsNames = new ObservableCollection<string>() { "Select project" };
        public static ObservableCollection<string> ProjectsNames
        {
            get { return _projectsNames; }
            set { _projectsNames = value; }
        }

        private static ObservableCollection<string> _projectOwners = new ObservableCollection<string>() { "Select owner" };
        public static ObservableCollection<string> ProjectOwners
        {
            get { return _projectOwners; }
            set { _projectOwners = value; }
        }
    
        /// <summary>
        /// Builds a fresh collection on every read, so each binding gets its own copy and edits to
        /// one copy are not kept.
        /// </summary>
        public static ObservableCollection<string> TimeRangeOptions
        {
            get
            {
                return new ObservableCollection<string>()
                    {
                        "Select time range",
                        "Last week",
                        "Last month",
                        "Last year"
                    };
            }
        }

        private static ObservableCollection<string> _globalTags = new ObservableCollection<string>();
        public static ObservableCollection<string> GlobalTags
        {
            get { return _globalTags; }
            set { _globalTags = value; }
        }

        private static ObservableCollection<string> _selectedTags = new ObservableCollection<string>();
        public static ObservableCollection<string> SelectedTags
        {
            get { return _selectedTags; }
            set { _selectedTags = value; }
        }

        private static ObservableCollection<Tag> _manageTags = new ObservableCollection<Tag>();
        public static ObservableCollection<Tag> ManageTags
        {
            get { return _manageTags; }
            set { _manageTags = value; }
        }

        #endregion

        #region Commands

        public static ICommand AddNewTagCommand { get; set; }       
        /// <summary>
        /// Ignores values that are not strings, are blank or are already selected. A new tag is
        /// added to GlobalTags once and inserted at the front of SelectedTags. For example, adding
        /// "roof" when GlobalTags already holds it only inserts "roof" at index 0 of SelectedTags.
        /// </summary>
        private static void AddNewTag(object param)
        {
            var val = param as string;
            if (!string.IsNullOrWhiteSpace(val) && !SelectedTags.Contains(val))
            {
                if (!GlobalTags.Contains(val))
                {
                    GlobalTags.Add(val);
                }
                SelectedTags.Insert(0, val);
            }
        }


        public static ICommand RemoveTagCommand { get; set; }
        /// <summary>
        /// Removes the tag from SelectedTags only, so GlobalTags keeps it. Removing an absent tag
        /// does nothing.
        /// </summary>
        private static void RemoveTag(object param)
        {
            var val = param as string;
            if (!string.IsNullOrEmpty(val))
            {
                SelectedTags.Remove(val);
            }
        }
       
        #endregion

        #region Login Methods

        /// <summary>
        /// Assigns a new collection instead of clearing the old one, so code holding the previous
        /// instance keeps its old items. A null result leaves AllProjects unchanged. The view
        /// models are built with the single-argument ProjectViewModel constructor, so they have no
        /// context.
        /// </summary>
        public void OnGetUserProjectsCompleted(object sender, GetUserProjectsCompletedEventArgs args)
        {
            var projects = args.Result;
            if (projects != null)
            {
                AllProjects = new ObservableCollection<TreeView.ProjectViewModel>();
                foreach (ProjectInfo project in projects)
                {
                    AllProjects.Add(new ViewModel.TreeView.ProjectViewModel(project));
                }
            }
        }
      

        #endregion

        /// <summary>
        /// Runs once, before any static member is first used. Both commands get a can-execute check
        /// that always returns true.
        /// </summary>
        static ProjectsDataSource()
        {

            IEnumerable<ProjectInfo> projects = null;

            AddNewTagCommand = new DelegateCommand(AddNewTag, 
                o => true);

            RemoveTagCommand = new DelegateCommand(RemoveTag,
                o => true);

            // The null-coalescing turns a null sequence into an empty one, so with projects null
            // the loop body does not run.
            foreach (ProjectInfo project in projects ?? Enumerable.Empty<ProjectInfo>())
            {
                AllProjects.Add(new ViewModel.TreeView.ProjectViewModel(project));

                // Names and owners are each added only once, so the filter lists hold no
                // duplicates.
                if (!ProjectsNames.Contains(project.Name))
                {
                    ProjectsNames.Add(project.Name);
                }

                if (!ProjectOwners.Contains(project.Owner))
                {
                    ProjectOwners.Add(project.Owner);
                }

                try
                {
                    foreach (var document in project.Documents)
                    {
                        if (document.Tags != null)
                        {
                            foreach (var documentTag in document.Tags)
                            {
                                // GlobalTags has a public setter and may have been set to null. In
                                // that case a new collection is started with this tag.
                                if (GlobalTags == null)
                                {
                                    GlobalTags = new ObservableCollection<string>();
                                    GlobalTags.Add(documentTag);
                                }
                                else if (!GlobalTags.Contains(documentTag))
                                {
                                    GlobalTags.Add(documentTag);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }

            }

            // Runs after the tag lists are filled, giving each global tag one Tag entry.
            // IsSelected reflects SelectedTags at this moment only and does not follow later
            // changes.
            foreach (var globalTag in GlobalTags)
            {
                _manageTags.Add(new Tag { TagName = globalTag, IsSelected = SelectedTags.Contains(globalTag)});
            }
        }
    }
}
