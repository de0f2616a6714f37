/*
 * Carries one software licensing event: the title and license ids it concerns, a text description,
 * and whether a work order has been created for it. The list class adds nothing to List of these
 * items.
 */
using System.Collections.Generic;

namespace BrariVan.Business.SoftwareLicensing
{

    public class SoftwareLicensingWorkOrderInfo
    {
        #region Private Fields
        /// <summary>
        /// Both ids start at -1, which marks an id that has not been set, but the only constructor
        /// always overwrites them.
        /// </summary>
        private int _titleId = -1;
        private int _licenseId = -1;
        private string _eventInfo = "";
		/// <summary>
		/// The constructor does not set this flag, so it stays false until a caller sets
		/// WorkOrderCreated.
		/// </summary>
		private bool _workOrderCreated = false;
        #endregion

        #region Public Properties
        public int TitleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }
        public int LicenseId
        {
            get { return _licenseId; }
            set { _licenseId = value; }
        }
        public string EventInfo
        {
            get { return _eventInfo; }
            set { _eventInfo = value; }
        }
        public bool WorkOrderCreated
        {
            get { return _workOrderCreated; }
            set { _workOrderCreated = value; }
        }
        #endregion

        #region Constructor
        public SoftwareLicensingWorkOrderInfo(int titleId, int licenseId, string eventInfo)
        {
            _titleId = titleId;
            _licenseId = licenseId;
            _eventInfo = eventInfo;
        }
        #endregion
    }

    #region SoftwareLicensingWorkOrderInfoList definition
    public class SoftwareLicensingWorkOrderInfoList : List<SoftwareLicensingWorkOrderInfo>
    {
    }
    #endregion
}
