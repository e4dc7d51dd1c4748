using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
    /// <summary>
    /// Short shared term (currency names, stat names...) that TextPool.GetConcept returns by id.
    /// </summary>
    [Serializable]
    public class Concept
    {
        public int id;
        public string text;
    }

    [Serializable]
    public class ConceptMgr
    {
        public IList<Concept> Concept;
    }

    /// <summary>
    /// Hint shown on the right of the battle screen.
    /// </summary>
    [Serializable]
    public class Tip
    {
        public string tip;
    }

    [Serializable]
    public class TipsMgr
    {
        public List<Tip> Tips;
    }

    [Serializable]
    public class Notice
    {
        public string content;
    }

    [Serializable]
    public class NoticeMgr
    {
        public List<Notice> Notice;
    }

    /// <summary>
    /// Chat emoticon: a sprite of an atlas (the field name keeps the table's spelling).
    /// </summary>
    [Serializable]
    public class Emotion
    {
        public int id;
        public string altlas;
        public string spriteName;
    }

    [Serializable]
    public class EmotionMgr
    {
        public List<Emotion> Emotion;
    }
}
