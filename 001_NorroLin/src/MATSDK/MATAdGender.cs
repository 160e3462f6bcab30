namespace MATSDK
{
	/**
	 * 広告の配信で使われる性別情報
	 */
	public enum MATAdGender {
		/** 不明 */
		UNKNOWN = 0,
		
		/** 男性 */
		MALE = 1,
		
		/** 女性 */
		FEMALE = 2,
	}
}
