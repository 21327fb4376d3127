using UnityEngine;
using Xunit;

public class SampleTests : GameTest
{
    [Fact]
    public void GuestStart()
    {
        Start();
        Assert.Equal(ALNOZOMsgEnum.UIType.UIMain, UIBase.curretnUI.uiType);
        Assert.Equal(2, MD.musicTypeData.Count);
        Assert.Contains("未激活", Text(UINotice.Instance, "operationManager", "txt_Info"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BoundUserLogsIn()
    {
        Start();
        LoginAsBoundUser();
        Assert.Equal(ALNOZOMsgEnum.UIType.UILoginSuccess, UIBase.curretnUI.uiType);
        Assert.Equal("欢迎,Ann", Text(UILoginSuccess.Instance, "opertaionManager", "txt_Name"));
        Assert.Empty(Engine.errors);
    }
}
