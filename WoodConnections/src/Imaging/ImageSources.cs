/*
 * Supplies WPF ImageSource values for the bitmap resources. Each static method reads one Bitmap
 * property of WoodConnections.Resources.Images. That property looks the object up through a lazily
 * created ResourceManager, using the Culture override. The method then passes the bitmap to
 * BIMCommonUtils.ImagesConverter.BitmapSourceFromImage and casts the result to ImageSource.
 * Nothing is cached here, so every call repeats both the lookup and the conversion, and callers
 * that need the same picture often should keep the returned value.
 */
using System.Runtime.CompilerServices;

using WoodConnections.Resources;

namespace WoodConnections.Imaging {
    /// <summary>
    /// The class inherits from BIMCommonUtils.ImagesConverter but calls the converter through its
    /// type name, so every method except the constructor is static and needs no instance.
    /// </summary>
    internal class ImageSources : BIMCommonUtils.ImagesConverter {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
        /// stack frame; each accessor below carries the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Nails() {
            // The Images getter casts the stored object to Bitmap, so an entry of another type
            // throws InvalidCastException before the converter runs; the outer cast throws if the
            // converter returns something that is not an ImageSource.
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.gwozdzie))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Bolts() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.sruby))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Screws() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.wkrety))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Dowels() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.sworznie))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource TimberProfile() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.TimberProfile))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Save() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.save))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource SaveAlternate() {
            // Reads save_, an entry separate from save, so the two images can differ; import_ and
            // export_ below pair with import and export the same way.
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.save_))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Import() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.import))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Export() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.export))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource ImportAlternate() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.import_))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource ExportAlternate() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.export_))));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.ImageSource Splash() {
            return ((System.Windows.Media.ImageSource)(BIMCommonUtils.ImagesConverter.BitmapSourceFromImage((System.Drawing.Image)(WoodConnections.Resources.Images.splash))));
        }
        
        /// <summary>
        /// The constructor has an empty body and instances hold no state, since all behaviour lives
        /// in the static methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageSources() {
        }
    }
}
