/*
 * Sets up a popup of fifteen controls arranged as five load classes (STALE, DLUGOTRWALE,
 * SREDNIOTRWALE, KROTKOTRWALE, CHWILOWE), with three entries each numbered 1 to 3. Each control
 * gets a fixed KmodDefinition holding a factor, its entry number and its load class, and all
 * fifteen report selection changes to one shared handler.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule.CommonControls
{
    public partial class KmodFactorPopup
    {
        public KmodFactorPopup()
        {
            // Must run before the assignments below, because it builds the named controls st1
            // through ch3 from the markup; calling SetValue earlier would hit unset fields.
            InitializeComponent();

            // Within each load class the first two entries share a factor and the third differs;
            // for example, STALE gets 0.6, 0.6 and 0.5.
            st1.SetValue(new KmodDefinition(0.6, 1, LoadClassEnum.STALE));
            // Every control, in every class, is wired to this same handler, so the handler can
            // tell which control changed only through sender.
            st1.OnSelectionChanged += st2_OnSelectionChanged;

            st2.SetValue(new KmodDefinition(0.6, 2, LoadClassEnum.STALE));
            st2.OnSelectionChanged += st2_OnSelectionChanged;

            st3.SetValue(new KmodDefinition(0.5, 3, LoadClassEnum.STALE));
            st3.OnSelectionChanged += st2_OnSelectionChanged;


            dl1.SetValue(new KmodDefinition(0.7, 1, LoadClassEnum.DLUGOTRWALE));
            dl1.OnSelectionChanged += st2_OnSelectionChanged;

            dl2.SetValue(new KmodDefinition(0.7, 2, LoadClassEnum.DLUGOTRWALE));
            dl2.OnSelectionChanged += st2_OnSelectionChanged;

            dl3.SetValue(new KmodDefinition(0.55, 3, LoadClassEnum.DLUGOTRWALE));
            dl3.OnSelectionChanged += st2_OnSelectionChanged;


            sr1.SetValue(new KmodDefinition(0.8, 1, LoadClassEnum.SREDNIOTRWALE));
            sr1.OnSelectionChanged += st2_OnSelectionChanged;

            sr2.SetValue(new KmodDefinition(0.8, 2, LoadClassEnum.SREDNIOTRWALE));
            sr2.OnSelectionChanged += st2_OnSelectionChanged;

            sr3.SetValue(new KmodDefinition(0.65, 3, LoadClassEnum.SREDNIOTRWALE));
            sr3.OnSelectionChanged += st2_OnSelectionChanged;



            kr1.SetValue(new KmodDefinition(0.9, 1, LoadClassEnum.KROTKOTRWALE));
            kr1.OnSelectionChanged += st2_OnSelectionChanged;

            kr2.SetValue(new KmodDefinition(0.9, 2, LoadClassEnum.KROTKOTRWALE));
            kr2.OnSelectionChanged += st2_OnSelectionChanged;

            kr3.SetValue(new KmodDefinition(0.7, 3, LoadClassEnum.KROTKOTRWALE));
            kr3.OnSelectionChanged += st2_OnSelectionChanged;

            ch1.SetValue(new KmodDefinition(1.10, 1, LoadClassEnum.CHWILOWE));
            ch1.OnSelectionChanged += st2_OnSelectionChanged;

            ch2.SetValue(new KmodDefinition(1.10, 2, LoadClassEnum.CHWILOWE));
            ch2.OnSelectionChanged += st2_OnSelectionChanged;

            ch3.SetValue(new KmodDefinition(0.9, 3, LoadClassEnum.CHWILOWE));
            ch3.OnSelectionChanged += st2_OnSelectionChanged;

        }

        void st2_OnSelectionChanged(object sender, KmodDefinition definition)
        {
        }


    }
}
