/*
 * Data holders for a primary element (its name, id, type and period type) and its hypercubes, each
 * of which has a name and a list of ContextListBO dimensions. No list is created here, so
 * hypercubes and dimensions stay null until a caller assigns them.
 */
using System.Collections.Generic;
using BridgeTool.BO;

namespace BridgeTool.BAL
{
    public class PrimaryElementBO
    {
        private string _PrimaryElement;
        public string elementName
        {
            get { return _PrimaryElement; }
            set { _PrimaryElement = value; }
        }

        private string _Id;
        public string id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Type;
        public string type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private List<HyperCubeBO> _Hypercubes;
        public List<HyperCubeBO> hypercubes
        {
            get { return _Hypercubes; }
            set { _Hypercubes = value; }
        }

        private string _PeriodType;
        public string periodType
        {
            get { return _PeriodType; }
            set { _PeriodType = value; }
        }

    }

    public class HyperCubeBO
    {
        private string _Hypercube;
        public string hypercubeName
        {
            get { return _Hypercube; }
            set { _Hypercube = value; }
        }

        private List<ContextListBO> _Dimensions;
        public List<ContextListBO> dimensions
        {
            get { return _Dimensions; }
            set { _Dimensions = value; }
        }
    }
}
