/*
 * Tests that press the title, menu, retry and story-talk buttons by calling their methods
 * directly. Each test then checks which page object is active, or which scene number Scene
 * reports. Objects are built with Make and On.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using static Scenes;

public class ScreenTests : Host
{
    [Fact]
    public void Boot_opens_GameStart_once()
    {
        Engine.Boot();
        Assert.Equal("GameStart", SceneManager.GetActiveScene().name);
        // The second Boot must leave the active scene alone, so an object made after the first
        // boot still exists afterwards.
        var title = Make("Title").On();
        Engine.Boot();
        Assert.True(Alive(title));
    }

    [Fact]
    public void Title_pages_turn()
    {
        var pages = Make("Pages", typeof(Start_change)).On().Get<Start_change>();
        (pages.Start_1, pages.Start_2, pages.Start_3) = (Make("1").On(), Make("2"), Make("3"));
        pages.tutorial();
        Assert.Equal((false, true, false), (pages.Start_1.activeSelf, pages.Start_2.activeSelf, pages.Start_3.activeSelf));
        pages.notice();
        Assert.Equal((false, true), (pages.Start_2.activeSelf, pages.Start_3.activeSelf));
        pages.notice_back();
        Assert.Equal((true, false), (pages.Start_2.activeSelf, pages.Start_3.activeSelf));
    }

    [Fact]
    public void Menu_and_retry_buttons_load_their_scenes()
    {
        var buttons = Make("Buttons", typeof(Main), typeof(Back), typeof(Retry)).On();
        var back = buttons.Get<Back>();
        var retry = buttons.Get<Retry>();
        // Each entry pairs a button method with the scene number Scene should report right after
        // pressing it. For example, rank on Back expects 4.
        var loads = new (System.Action press, int scene)[]
        {
            (buttons.Get<Main>().go_to_main, 2), (back.back, 2), (back.rank, 4),
            (retry.restart, 0), (retry.restart2, 5), (retry.story_easy, 9), (retry.story_rank, 8),
        };
        foreach (var (press, scene) in loads)
        {
            press();
            Assert.Equal(scene, Scene);
        }
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // exit is checked through Application.quitting. The handler is removed again so later
        // tests are not affected.
        Application.quitting += onQuit;
        back.exit();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void Story_talk_pages_turn_and_end_in_their_modes()
    {
        var talk = Make("Talk", typeof(TalkManager)).On().Get<TalkManager>();
        (talk.Talk_1, talk.Talk_2, talk.Talk_3, talk.Talk_4) = (Make("1").On(), Make("2"), Make("3"), Make("4"));
        // After two page turns, the third talk page is the only one shown.
        talk.Talk_change_1();
        talk.Talk_change_2();
        Assert.Equal((false, false, true), (talk.Talk_1.activeSelf, talk.Talk_2.activeSelf, talk.Talk_3.activeSelf));
        talk.Talk_change_3();
        Assert.Equal((false, true), (talk.Talk_3.activeSelf, talk.Talk_4.activeSelf));
        // The two endings lead to different scenes, so the easy ending is checked before the
        // ranked one overwrites Scene.
        talk.Talk_end_easy();
        Assert.Equal(5, Scene);
        talk.Talk_end_rank();
        Assert.Equal(0, Scene);
    }
}
