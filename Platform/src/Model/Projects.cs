/*
 * Builds a fixed in-memory sample of two projects, their documents and each document's named
 * items, all created in the constructor without loading anything from elsewhere.
 */
using System.Collections.ObjectModel;

namespace Platform.Model
{
    public class Projects
    {
        public ObservableCollection<Project> AllProjects { get; set; }

        public Projects()
        {
            // AllProjects has a public setter, but Projects raises no property change, so a view
            // bound before a replacement keeps showing the old collection unless it rebinds.
            AllProjects = new ObservableCollection<Project>
            {
                new Project 
                { 
                    // The first project holds three documents with two to four items each; item
                    // names repeat across documents, so a name does not identify a single item.
                    Name = "OBVOVAN Office", 
                    Documents = new ObservableCollection<Document>
                    { 
                        new Document
                        {
                            Name = "[EC2] Test 1",
                            Items = new ObservableCollection<Item>
                            {
                                new Item { Name = "Calculation notes" },
                                new Item { Name = "Calculation description" },
                                new Item { Name = "Comment: Alex B." },
                                new Item { Name = "Image: Sam T" }
                            }
                        },
                        new Document
                        {
                            Name = "[EC5] Slab",
                            Items = new ObservableCollection<Item>
                            {
                                new Item { Name = "Calculation notes" },
                                new Item { Name = "Calculation description" }
                            }
                        },
                        new Document
                        {
                            Name = "[EC7] Xnode",
                            Items = new ObservableCollection<Item>
                            {
                                new Item { Name = "Comment: Alex B." },
                                new Item { Name = "Image: Sam T" },
                                new Item { Name = "Calculation notes" },
                                new Item { Name = "Calculation description" }
                            }
                        }
                    }
                },
                new Project 
                { 
                    Name = "Office in Krakow", 
                    Documents = new ObservableCollection<Document>
                    { 
                        new Document
                        {
                            // The second project holds one document whose four item names match
                            // those of the first project's first document.
                            Name = "[EC2] Test 3",
                            Items = new ObservableCollection<Item>
                            {
                                new Item { Name = "Calculation notes" },
                                new Item { Name = "Calculation description" },
                                new Item { Name = "Comment: Alex B." },
                                new Item { Name = "Image: Sam T" }
                            }
                        }
                    }
                }
            };
        }
    }
}
