/*
 * Same connector layout, but its geometry hook calls Initialize again with true after the base
 * hook's call with false, keeping the base captions.
 */
namespace BoltedConnectionModule.Controls.Angled.TimberTimber.Layouts
{
    public class BoltedAngledTTContConnectorsLayoutContent : BoltedAngledTTConnectorsLayoutContent
    {
        
       
        protected override void InitializeGeometryControl(AngledConnectorsGeometry c)
        {
            base.InitializeGeometryControl(c);
            c.Initialize(true);
        }

       
        
    }
}
