/*
 * Overrides SetImage so this TimberTimberConnection subclass stores one fixed image resource in
 * its logo field.
 */
using BaseConnectionModule;

using System;

namespace ScrewedConnectionModule
{
    public class ScrewedTimberTimberConnectionConnection : TimberTimberConnection
    {
        public override void SetImage(Boolean enabled)
        {
            _connectionLogo = Resources.ImagesSources.DisabledStraightTT;
        }
    }
}
