/*
 * Result proxy for the three-element truss case. It puts a ThreeElementTrussResultsProxy in
 * _element1 and otherwise keeps the base class's list aggregation and serialization. It also keeps
 * the rule that a NOT_VERIFIED NosnoscLacznikow lifts a ratio below 1 to 1.02.
 */
using System;
using System.Collections.Generic;
using BaseConnectionModule.BusinessObjects.Results;
using System.Runtime.Serialization;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;

namespace TrussConnectionModule.BusinessObjects.Results
{
    [Serializable]
    public class ThreeElementTrussGeneralResultsProxy
        :TrussGeneralResultsProxy
    {
        /// <summary>
        /// Unlike the base version, _element1 is a ThreeElementTrussResultsProxy here. So the base
        /// SetResults passes results1 and results2 on to it instead of skipping them.
        /// </summary>
        protected override void GenerateResultsObjects()
        {
            _element1 = new ThreeElementTrussResultsProxy();
            _element2 = new EmptyResultsObject();
            _commonResults = new CommonResultsProxy();
        }

        public ThreeElementTrussGeneralResultsProxy(List<GeneralResults> results)
            :base(results)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public ThreeElementTrussGeneralResultsProxy(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// NosnoscLacznikow is the base getter aggregated over ResultsCollection. Example: the base
        /// returns 0.8 while one item is NOT_VERIFIED, so 1.02 is returned. A base value of 1.3 is
        /// kept unchanged.
        /// </summary>
        public override double GetWspolczynnikWytezenia()
        {
            var result = 0.0;

            result = base.GetWspolczynnikWytezenia();

            if (this.NosnoscLacznikow == ConnectionResultEnum.NOT_VERIFIED)
            {
                if (result < 1)
                {
                    result = 1.02;
                }
            }

            return result;
        }
    }
}
