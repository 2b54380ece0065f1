/*
 * Overrides SetImage so this SteelTimberConnection subclass stores one fixed image resource in its
 * logo field.
 */
using BaseConnectionModule;

using System;

namespace ScrewedConnectionModule
{
    public class ScrewedSteelTimberConnectionConnection : SteelTimberConnection
    {
        public override void SetImage(Boolean enabled)
        {
            _connectionLogo = Resources.ImagesSources.DisabledStraightST;
        }
    }
}
