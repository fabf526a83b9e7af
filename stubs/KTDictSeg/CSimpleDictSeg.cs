// Stand-in for the KTDictSeg segmenter, which no registry serves: it hands the segmenting on to
// the jieba.NET package and keeps only the members that SELVODEX.LibDictSeg calls.
namespace KTDictSeg.Segment
{
    using System.Collections.Generic;
    using System.IO;
    using JiebaNet.Segmenter;

    public class CSimpleDictSeg
    {
        private JiebaSegmenter m_Segmenter;
        private HashSet<string> m_StopWords;

        public string DictPath { get; set; }
        public bool FreqFirst { get; set; }
        public bool AutoStudy { get; set; }
        public bool FilterStopWords { get; set; }
        public bool MatchName { get; set; }

        public void LoadDict()
        {
            ConfigManager.ConfigFileBaseDir = Path.Combine(DictPath, "Resources");
            m_StopWords = new HashSet<string>(File.ReadAllLines(ConfigManager.StopWordsFile));
            m_Segmenter = new JiebaSegmenter();
        }

        public List<string> Segment(string str)
        {
            List<string> words = new List<string>();
            foreach (string word in m_Segmenter.Cut(str))
            {
                if (!FilterStopWords || !m_StopWords.Contains(word))
                {
                    words.Add(word);
                }
            }
            return words;
        }
    }
}
