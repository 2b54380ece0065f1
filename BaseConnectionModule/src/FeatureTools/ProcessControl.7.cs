/*
 * Declares five delegate types nested in the partial ProcessControl class: a parameterless string
 * supplier, handlers for raw message bytes, for error entries and for info entries, and a
 * parameterless action.
 */
using System.ServiceModel;
using System.Management;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Timers;
using CommunicationComponents.Configuration;
using PLogTools;
using GardaRix;
using XFormation;
using ExCommon;


namespace FeatureTools
{
    public partial class ProcessControl : IStorage
    {
        public delegate string pf();

        public delegate void MessageDataProcedure(byte[] Entry);

        public delegate void MessageErrorProcedure(FT_MessageEvents_Errors Entry);

        public delegate void MessageInfoProcedure(FT_MessageEvents_Info Entry);

        public delegate void VoidProcedure();
    }
}
