/*
 * Holds one spawn wave: id lists for harrows at near, middle and far distance and for boxes, each
 * in a normal and a craze variant, plus random harrow and box pools. Clone fills it from a config
 * Wave and spreads riseTime over each list to get the gap between spawns. The Next methods walk a
 * list through GetData with one cursor per category. The Rand methods draw from a pool up to a set
 * count, and Reset rewinds all cursors.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

namespace com.syvanex.data
{
    public class RangeWave
    {
        /// <summary>
        /// Default gap kept for any list or random pool the config leaves unset.
        /// </summary>
        public const int InfiniteTime = 1000;
        public int id;

        public float riseTime;

        public IList<int> harrowNearNormalIds;
        public IList<int> harrowNearCrazeIds;
        public float harrowNearNormalGap = InfiniteTime;
        public float harrowNearCrazeGap = InfiniteTime;
        public IList<int> harrowMiddleNormalIds;
        public IList<int> harrowMiddleCrazeIds;
        public float harrowMiddleNormalGap = InfiniteTime;
        public float harrowMiddleCrazeGap = InfiniteTime;
        public IList<int> harrowFarNormalIds;
        public IList<int> harrowFarCrazeIds;
        public float harrowFarNormalGap = InfiniteTime;
        public float harrowFarCrazeGap = InfiniteTime;
        public int harrowRandCount;
        public IList<int> harrowRandIds;
        public float harrowRandGap = InfiniteTime;

        public IList<int> boxNormals;
        public IList<int> boxCrazes;
        public float boxNormalGap = InfiniteTime;
        public float boxCrazeGap = InfiniteTime;
        public int boxRandCount;
        public IList<int> boxRandIds;
        public float boxRandGap = InfiniteTime;

        /// <summary>
        /// Fills this instance from the config wave and returns it, so construction and filling fit
        /// in one expression.
        /// </summary>
        public RangeWave Clone(Wave wave)
        {
            id = wave.id;
            riseTime = wave.cutoff;

            //harrow logic
            harrowNearNormalIds = wave.harrowNearNormalIds;
            harrowNearCrazeIds = wave.harrowNearCrazeIds;
            // For example, riseTime 30 over 5 ids gives a gap of 6. An empty but non-null list
            // divides a float by zero and yields infinity.
            if (harrowNearNormalIds != null) harrowNearNormalGap = riseTime/harrowNearNormalIds.Count;
            if (harrowNearCrazeIds != null) harrowNearCrazeGap = riseTime/harrowNearCrazeIds.Count;

            harrowMiddleNormalIds = wave.harrowMiddleNormalIds;
            harrowMiddleCrazeIds = wave.harrowMiddleCrazeIds;
            if (harrowMiddleNormalIds != null) harrowMiddleNormalGap = riseTime / harrowMiddleNormalIds.Count;
            if (harrowMiddleCrazeIds != null) harrowMiddleCrazeGap = riseTime/harrowMiddleCrazeIds.Count;

            harrowFarNormalIds = wave.harrowFarNormalIds;
            harrowFarCrazeIds = wave.harrowFarCrazeIds;
            if (harrowFarNormalIds != null) harrowFarNormalGap = riseTime / harrowFarNormalIds.Count;
            if (harrowFarCrazeIds != null) harrowFarCrazeGap = riseTime / harrowFarCrazeIds.Count;

            harrowRandCount = wave.harrowRandCount;
            harrowRandIds = wave.harrowRandIds;
            // The random gap divides by the draw count, not the pool size: riseTime 30 with
            // harrowRandCount 3 gives 10.
            if (harrowRandCount > 0 && harrowRandIds != null) harrowRandGap = riseTime/harrowRandCount;

            //box logic
            boxNormals = wave.boxNormals;
            boxCrazes = wave.boxCrazes;
            if (boxNormals != null) boxNormalGap = riseTime / boxNormals.Count;
            if (boxCrazes != null) boxCrazeGap = riseTime/boxCrazes.Count;
            boxRandCount = wave.boxRandCount;
            boxRandIds = wave.boxRandIds;
            if (boxRandCount > 0 && boxRandIds != null) boxRandGap = riseTime/boxRandCount;

            return this;
        }

        private int harrowNearIndex;
        public int NextNearHarrow(bool crazy)
        {
            var ids = crazy ? harrowNearCrazeIds : harrowNearNormalIds;
            // harrowNearIndex is shared by the normal and craze lists, so switching crazy mid-wave
            // carries on from the same position. The middle, far and box cursors work the same
            // way.
            return GetData(ids, ref harrowNearIndex);
        }

        private int harrowMiddleIndex;
        public int NextMiddleHarrow(bool crazy)
        {
            var ids = crazy ? harrowMiddleCrazeIds : harrowMiddleNormalIds;
            return GetData(ids, ref harrowMiddleIndex);
        }

        private int harrowFarIndex;
        public int NextFarHarrow(bool crazy)
        {
            var ids = crazy ? harrowFarCrazeIds : harrowFarNormalIds;
            return GetData(ids, ref harrowFarIndex);
        }

        private int boxIndex;
        public int NextBox(bool crazy)
        {
            var ids = crazy ? boxCrazes : boxNormals;
            return GetData(ids, ref boxIndex);
        }


        private int harrowRandIndex;
        public int RandHarrow()
        {
            // Because the counter is incremented first, calls 1 through harrowRandCount draw an id
            // and every later call returns 0. With a count of 3, the fourth call gets 0.
            harrowRandIndex ++;
            if (harrowRandCount < harrowRandIndex) return 0;

            // Draws uniformly because Random.Range with int arguments excludes its upper bound. A
            // null or empty pool yields 0.
            return harrowRandIds == null || harrowRandIds.Count <= 0
                ? 0
                : harrowRandIds[Random.Range(0, harrowRandIds.Count)];
        }

        private int boxRandIndex;
        public int RandBox()
        {
            boxRandIndex ++;
            if (boxRandCount < boxRandIndex) return 0;

            return boxRandIds == null || boxRandIds.Count <= 0
                ? 0 
                : boxRandIds[Random.Range(0, boxRandIds.Count)];
        }

        public float HarrowNearGap(bool crazy)
        {
            return crazy ? harrowNearCrazeGap : harrowNearNormalGap;
        }
        public float HarrowMiddleGap(bool crazy)
        {
            return crazy ? harrowMiddleCrazeGap : harrowMiddleNormalGap;
        }
        public float HarrowFarGap(bool crazy)
        {
            return crazy ? harrowFarCrazeGap : harrowFarNormalGap;
        }

        public float BoxGap(bool crazy)
        {
            return crazy ? boxCrazeGap : boxNormalGap;
        }

        /// <summary>
        /// Rewinds every cursor and random counter without touching the lists or gaps, and returns
        /// this for chaining.
        /// </summary>
        public RangeWave Reset()
        {
            harrowNearIndex = 0;
            harrowMiddleIndex = 0;
            harrowFarIndex = 0;
            boxIndex = 0;
            harrowRandIndex = 0;
            boxRandIndex = 0;
            return this;
        }

        public int GetData(IList<int> array, ref int index)
        {
            // 0 signals no data: a null list or a cursor outside the list. Otherwise the current
            // value is returned and the cursor moves on by one.
            if (array == null || index < 0 || index >= array.Count)
                return 0;
            return array[index++];
        }
    }
}
