namespace WelbeRex.Core.Infrastructure.BusinessLogic.Helpers {
	public static class CollectionHelper {
		/// <summary>
		/// Get the IsShow for override
		/// </summary>
		public static bool? GetIsShowFromOverrideIsShow(bool overrideIsShow) {
			// Overriding drops the filter (null), so hidden collections are included; otherwise
			// only shown ones (true) are returned.
			var isShow = overrideIsShow ? default(bool?) : true;
			return isShow;
		}
	}
}
