/*
 * Overrides SetImage so this DeckTimberConnection subclass stores one fixed image resource as its
 * logo.
 */
using BaseConnectionModule;

using System;

namespace ScrewedConnectionModule
{
    public class ScrewedDeckTimberConnectionConnection : DeckTimberConnection
    {
        public override void SetImage(Boolean enabled)
        {
            _connectionLogo = Resources.ImagesSources.DisabledStraightPT;
        }
    }
}
