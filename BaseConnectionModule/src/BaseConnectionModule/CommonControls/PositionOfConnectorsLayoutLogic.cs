namespace BaseConnectionModule.CommonControls {
    /// <summary>
    /// Used for calculated determing position of connectors based on type of the viewer.
    /// </summary>
    public class PositionOfConnectorsLayoutLogic {
        /// <summary>
        /// Defaults to NotSet unless a viewer type is given to the constructor or set later.
        /// </summary>
        private ViewerTypeEnum _viewerType;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PositionOfConnectorsLayoutLogic() {
            // NotSet marks that no viewer type has been chosen yet.
            _viewerType = ViewerTypeEnum.NotSet;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewerType">Viewr type.</param>
        public PositionOfConnectorsLayoutLogic(ViewerTypeEnum viewerType) {
            _viewerType = viewerType;
        }

        /// <summary>
        /// ViewerType.
        /// </summary>
        public ViewerTypeEnum ViewerType {
            get { return _viewerType; }
            // Can be changed after construction, so any layout computed from it must be redone.
            set { _viewerType = value; }
        }
    }
}
