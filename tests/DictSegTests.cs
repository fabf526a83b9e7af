using SELVODEX.LibDictSeg;
using Xunit;

public class DictSegTests
{
    [Fact]
    public void DoSegment_KeepsFirstOccurrenceOfWordsOfTwoOrMoreCharacters_WithoutStopWords()
    {
        DictSegService service = new DictSegService();

        // "我们" and "is" are stop words; "在", "我", "的" and "a" have one character; "北京大学" comes twice.
        Assert.Equal("北京大学 学习 中文 喜欢 冬天 jieba good segmenter",
            service.DoSegment("我们在北京大学学习中文，我喜欢北京大学的冬天。jieba is a good segmenter."));
        Assert.Equal(5, service.iadd(2, 3));
    }

    [Fact]
    public void DoSegment_OnFailure_ReturnsEmptyString()
    {
        Assert.Equal("", new DictSegService().DoSegment(null));
    }
}
