using UnityEngine;
using Xunit;

public class HSBColorTests {
	[Theory]
	[InlineData(1, 0, 0, 0f, 1f)]
	[InlineData(0, 1, 0, 1 / 3f, 1f)]
	[InlineData(0, 0, 1, 2 / 3f, 1f)]
	[InlineData(1, 0, 1, 5 / 6f, 1f)]
	[InlineData(1, 0.5f, 0, 1 / 12f, 1f)]
	[InlineData(0.5f, 0.5f, 0.5f, 0f, 0f)]
	public void ColoursConvertToHueAndBack(float r, float g, float b, float h, float s) {
		HSBColor hsb = new HSBColor(new Color(r, g, b, 0.5f));
		Assert.Equal(h, hsb.h, 4);
		Assert.Equal(s, hsb.s, 4);
		Assert.Equal(Mathf.Max(r, Mathf.Max(g, b)), hsb.b, 4);
		Color back = hsb.ToColor();
		Assert.Equal(new[] {r, g, b, 0.5f}, new[] {back.r, back.g, back.b, back.a});
	}

	[Fact]
	public void LerpTakesTheShortWayRoundAndKeepsTheHueOfAGrey() {
		HSBColor mid = HSBColor.Lerp(new HSBColor(0.9f, 1, 1), new HSBColor(0.1f, 1, 1), 0.5f);
		Assert.Equal(0f, mid.h % 1, 4);
		HSBColor fromgrey = HSBColor.Lerp(new HSBColor(0.5f, 0, 1), new HSBColor(0.25f, 1, 1), 0.5f);
		Assert.Equal(0.25f, fromgrey.h, 4);
		Assert.Equal(0.5f, fromgrey.s, 4);
		HSBColor fromblack = HSBColor.Lerp(new HSBColor(0.5f, 1, 0), new HSBColor(0.25f, 0.8f, 1), 0.5f);
		Assert.Equal(new[] {0.25f, 0.8f, 0.5f}, new[] {fromblack.h, fromblack.s, fromblack.b});
	}
}
