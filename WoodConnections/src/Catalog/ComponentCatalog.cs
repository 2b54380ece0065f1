/*
 * Builds the component groups offered for one norm and reports progress to the splash listener.
 * For either of the two handled norms, the constructor creates one bolt-connection group holding a
 * single timber-timber shape with eight bolted connections. It then adds a fixed step to the
 * caller's progress counter and sends the new value as a formatted message.
 */
using System.Collections.Generic;
using WoodConnections.Resources;
using WoodConnections.Splash;
using Strings = WoodConnections.Resources.Strings;
using BaseConnectionModule.Resources;
using WoodConnections.BusinessObjects;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BoltedConnectionModule;
using WoodConnections.Imaging;

namespace WoodConnections.Catalog
{
    class ComponentCatalog
    {
        private List<ComponentGroup> componentGroups;
        private Norm currentNorm;

        public List<ComponentGroup> Groups
        {
            get { return componentGroups; }
            set { componentGroups = value; }
        }

        public Norm CurrentNorm
        {
            get { return currentNorm; }
        }

        public ComponentCatalog(Norm norm, ref int progress)
        {
            // If this check returns false, the constructor returns at once: componentGroups stays
            // null, so Groups returns null, CurrentNorm keeps its default value, and progress is
            // unchanged.
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(52))
            {
                return;
            }

            componentGroups = new List<ComponentGroup>();
            currentNorm = norm;
            // Each group adds this amount to the shared progress counter.
            int step = 10;

            // Both norms get the bolt group; any other norm leaves Groups as an empty list, and
            // progress is not advanced.
            if (norm == Norm.PNEN199511 || norm == Norm.PNB031502000)
            {
                ComponentGroup group = new ComponentGroup(Strings.GroupBoltConnection, ImageSources.Bolts(), true);
                ComponentShape shape = new ComponentShape(Strings.TimberTimber, CommonImagesSources.TimberTimberComponentLogo, true);

                // Only this entry uses the three-argument constructor with isDefault true, so the
                // bolted timber-timber connection is the single default in the shape.
                shape.Add(new ComponentDefinition(new BoltedTimberTimberConnection(norm), true, true));
                shape.Add(new ComponentDefinition(new BoltedSteelTimberConnection(norm), true));
                shape.Add(new ComponentDefinition(new BoltedDeckTimberConnection(norm), true));
                // The angled and truss connections have a data object for PN-EN 1995-1-1 only: under
                // any other norm they are listed as unavailable.
                shape.Add(new ComponentDefinition(new BoltedAngledTimberTimberConnection(norm), norm == Norm.PNEN199511));
                shape.Add(new ComponentDefinition(new BoltedAngledContinousTimberTimberConnection(norm), norm == Norm.PNEN199511));
                shape.Add(new ComponentDefinition(new BoltedAngledCircledTTConnection(norm), norm == Norm.PNEN199511));
                shape.Add(new ComponentDefinition(new Bolted3ElementsTrussTTConnection(norm), norm == Norm.PNEN199511));
                shape.Add(new ComponentDefinition(new Bolted4ElementsTrussTTConnection(norm), norm == Norm.PNEN199511));

                // The group ends up with exactly one shape, and the catalog with one group.
                group.GroupShapes.Add(shape);
                componentGroups.Add(group);

                // Progress is passed by ref, so the caller sees the new total; for example, 30
                // becomes 40, and 40 is the value formatted into the splash message.
                progress = progress + step;
                WoodConnections.Splash.MessageListener.Instance.ReceiveMessage(string.Format(Strings.Progress, progress));
            }
        }
    }
}
