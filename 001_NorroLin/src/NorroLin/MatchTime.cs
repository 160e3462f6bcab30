/*
 * Keeps a match clock as a period plus fractional seconds counted from the start of that period,
 * with whole minutes and seconds derived from it. Second-half times are rebased by subtracting 45
 * minutes.
 */
using System;

namespace NorroLin
{
    public struct MatchTime
    {
        public MatchDef.MatchPeriod   MatchPeriod;
        private float preciseTotalSeconds;

        /// <summary>
        /// The getter truncates the fractional total. The setter only updates Minutes and Seconds:
        /// 125 gives 2 min 5 s.
        /// </summary>
        public int    TotalSeconds   {
            get {
                return (int)this.preciseTotalSeconds;
            }
            set {
                this.Minutes = value / 60;
                this.Seconds = value % 60;
            }
        }
        public int    Minutes        { get; private set; }
        public int    Seconds        { get; private set; }

        public void SetTotalSecond(MatchDef.MatchPeriod period, int totalSeconds)
        {
            this.MatchPeriod = period;

            if (period == MatchDef.MatchPeriod.SecondHalf)
            {
                // For example, 3000 s from kickoff in the second half becomes 300 s, which is 5:00
                // into the period.
                totalSeconds -= (int)System.TimeSpan.FromMinutes(45f).TotalSeconds;
            }

            this.preciseTotalSeconds = totalSeconds;
            this.TotalSeconds = totalSeconds;
        }

        // 秒を足す
        public void AddTotalSecond(float seconds)
        {
            preciseTotalSeconds += seconds;
            this.TotalSeconds = (int)this.preciseTotalSeconds;
        }

        /// <summary>
        /// 現在がロスタイム内かを判定する
        /// </summary>
        /// <returns>true:この時間はロスタイム, false:この時間は通常時間</returns>
        public bool IsAdditionalTime()
        {
            // Because second-half time is rebased, the same 2700-second threshold marks 45:00 of
            // match time in the first half and 90:00 in the second. For example, 2750 s returns
            // true.
            const int PeriodSeconds = 45 * 60;

            //  前半では 45:00 以降の時間
            //  後半では 90:00 以降の時間
            return this.MatchPeriod == MatchDef.MatchPeriod.FirstHalf
                ? PeriodSeconds < this.TotalSeconds
                : PeriodSeconds < this.TotalSeconds;
        }
    }
}
