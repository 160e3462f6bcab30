namespace MATSDK
{
	/**
	 * バナー広告の表示位置
	 */
	public enum MATBannerPosition {
		/** 下部中央 */
		BOTTOM_CENTER = 0,
		
		/** 上部中央 */
		TOP_CENTER    = 1,
	}
}
