using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void GetNormalAngelGivesEachQuadrantItsAngle()
	{
		Libs.TankLibs libs = new Libs.TankLibs();
		Assert.Equal(315f, libs.GetNormalAngel(1, 1), 3);
		Assert.Equal(225f, libs.GetNormalAngel(-1, 1), 3);
		Assert.Equal(135f, libs.GetNormalAngel(-1, -1), 3);
		Assert.Equal(45f, libs.GetNormalAngel(1, -1), 3);
	}
}
