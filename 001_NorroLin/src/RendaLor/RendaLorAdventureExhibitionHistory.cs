/*
 * Keeps per-story lists of stage ids without duplicates, plus the last selected series id.
 * RegistStageId adds the story entry when missing, then appends the stage id only if it isn't
 * already recorded. The caller must assign list; while it is null nothing is recorded and the
 * searches return -1.
 */
namespace RendaLor
{
	// シリーズ単位で選択したステージ履歴を保持する.
	public class ExhibitionIdHistories
	{
		// 前回選択したシリーズID
		public int preSelectSeriseId { get; set; }

		public System.Collections.Generic.List<ExhibitionIdHistory> list { get; set; }


		// 履歴追加.
		public void RegistStageId( int storyId, int stageId )
		{
			// RegistStoryId returns false both for a null list and for an existing story, so its
			// result is ignored and the story is looked up again.
			RegistStoryId( storyId );

			// storyIdを検索.
			int num = SearchStoryId( storyId );

			// num is negative only when list is null.
			if ( num >= 0 ) {
				// 登録済みの場合は何もしない.
				if ( ( SearchStageId( stageId, list[ num ] ) ) >= 0 ) {
					return;
				}

				// 無ければ作成.
				if ( list[ num ].stageIdList == null ) {
					list[ num ].stageIdList = new System.Collections.Generic.List<int>();
				}

				list[ num ].stageIdList.Add( stageId );
			}

		}

		// シリーズ追加.
		public bool RegistStoryId( int id )
		{
			if ( list == null ) {
				return false;
			}

			if ( SearchStoryId( id ) >= 0 ) {
				return false;
			}

			var history		= new ExhibitionIdHistory();
			history.storyId	= id;
			list.Add( history );

			return true;
		}
		
		public int SearchStageId( int id, ExhibitionIdHistory history )
		{
			if ( history == null ) {
				return -1;
			}

			if ( history.stageIdList == null ) {
				return -1;
			}


			int rlen = history.stageIdList.Count;
			for ( int i = 0; i < rlen; i++ ) {
				if ( history.stageIdList[ i ] == id ) {
					return i;
				}
			}
			return -1;
		}

		public int SearchStoryId( int id )
		{
			if ( list == null ) {
				return -1;
			}

			int rlen = list.Count;
			for ( int i = 0; i < rlen; i++ ) {
				if ( list[ i ].storyId == id ) {
					return i;
				}
			}

			return -1;
		}
	}

	public class ExhibitionIdHistory
	{
		public int storyId { get; set; }
		public System.Collections.Generic.List<int> stageIdList { get; set; }
	}
}
