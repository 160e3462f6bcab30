/*
 * A fixed-size ring buffer: Push overwrites the oldest slot once the buffer is full, historyCount
 * stops at capacity, and GetHistory(0) returns the newest entry.
 */
using UnityEngine;

namespace NorroLin
{
	public class PositionHistory<T>
	{
        private int inIndex;
        private T[] history;
        public int historyCount { get; private set; }
        public int length { get { return history.Length; } }

		public PositionHistory(int historyCount)
		{
			this.historyCount = 0;
            inIndex = 0;
            history = new T[historyCount];
        }

        public void Clear()
        {
            historyCount = 0;
            inIndex = 0;
        }

        public void Push(T pos) 
        {
            history[inIndex] = pos;
            inIndex++;
            inIndex = inIndex % history.Length;
            if (historyCount < history.Length)
	        {
                historyCount++;
	        }
        }
		// 0が最新、数字を増やすと過去にさかのぼる
		public T GetHistory(int index)
		{
			// With capacity 4 and pushes a to e, inIndex is 1, so GetHistory(1) gives i = -1 + 4 =
			// 3, which holds d.
			int i = inIndex - 1 - index;
            if (i < 0)
            {
                i += history.Length;
            }
			i %= history.Length;

            return history[i];
		}
	}
}
