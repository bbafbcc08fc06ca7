/*
 * Runs each gameplay or helper script in the scene whose name is passed to Game.Start, and checks
 * positions through At or label text through Game.Text. It also builds the web-view message parser
 * and Spine timelines directly. The timeline facts use Bone to give a bare Skeleton one bone with
 * known setup values. They then apply keyed frames at chosen times and alphas and check the result
 * against that setup.
 */
using System.IO;
using Spine;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ScriptTests
    {
        /// <summary>
        /// At reads the world position of the named scene object.
        /// </summary>
        static Vector3 At(string name) { return Game.Find(name).transform.position; }

        [Fact]
        public void BirdWaitsThenFliesTowardThePointerAndTakesTheBonus()
        {
            Game.Start("BirdController");
            Game.Run(3);
            // The bird stays at the origin for three seconds and only then starts moving.
            Assert.Equal(Vector3.zero, At("Bird"));
            Game.Run(1);
            Assert.InRange(At("Bird").x, 24, 25.5f);
            Assert.Null(Game.Find("Coin"));
            Assert.NotNull(Game.Find("Rock"));
            // A pointer at the top edge (y 720) pulls the bird up to about y 5; a touch at the
            // bottom pulls it down to about -5.
            Game.Do("mouse 640 720");
            Game.Run(1);
            Assert.InRange(At("Bird").y, 4.9f, 5.1f);
            Game.Do("unmouse");
            Game.Do("touch 640 0");
            Game.Run(1);
            Assert.InRange(At("Bird").y, -5.1f, -4.5f);
        }

        [Fact]
        public void Bird2HealthDrainsHealsOnBonusLosesFiftyOnRockThenGameOver()
        {
            Game.Start("BirdController2");
            Game.Run(3.6f);
            Assert.Equal("Health: 99%", Game.Text("HealthText"));
            Game.Run(0.3f);
            Assert.Null(Game.Find("Coin"));
            Assert.Equal("Health: 100%", Game.Text("HealthText"));
            Game.Run(0.8f);
            // From 100% at 3.9 s, health drops to 48% by 4.7 s: 50 for the rock and about 2 more
            // from the drain.
            Assert.Equal("Health: 48%", Game.Text("HealthText"));
            Game.Run(30);
            Assert.Equal("Game Over", Game.Text("HealthText"));
        }

        [Fact]
        public void Bird3RunsByFrameCountLosesAPointARockAndJumpsFromTheGroundOrInTheAir()
        {
            Game.Start("BirdController3");
            Game.Run(3);
            Assert.Equal(new Vector3(0, -1.5f, 0), At("Bird"));
            Game.Run(1);
            Assert.InRange(At("Bird").x, 43.5f, 45);
            // The score starts at 100 and loses points as the game runs; after 4 s it is at 92 or
            // 93.
            Assert.InRange(int.Parse(Game.Text("Text")), 92, 93);
            Game.Run(5);
            Assert.Equal("Game Over!", Game.Text("Text"));

            var log = new StringWriter();
            Debug.Output = log;
            // One log line is written per press: on the ground, still in the air when pressed
            // again, and grounded again after landing back at -1.5.
            Game.Do("mouse 640 360");
            Game.Run(0.2f);
            Assert.True(At("Bird").y > -1.5f);
            Game.Do("unmouse");
            Game.Do("mouse 640 360");
            Game.Run(3);
            Game.Do("unmouse");
            Assert.Equal(-1.5f, At("Bird").y, 3);
            Game.Do("mouse 640 360");
            Game.Run(0.1f);
            Assert.Equal(new[] { "grounded", "not grounded", "grounded" }, log.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void HeroFloorAndReferencesMoveAsTimedOrForced()
        {
            Game.Start("HeroController");
            Game.Do("mouse 640 720");
            Game.Run(3);
            Assert.Equal(Vector3.zero, At("Hero"));
            Game.Run(1);
            // With the pointer held at the top, the hero waits three seconds and then climbs to
            // about y 5 while moving right.
            Assert.InRange(At("Hero").x, 11, 12.5f);
            Assert.InRange(At("Hero").y, 4.5f, 5.5f);

            Game.Start("FloorController");
            Game.Run(4);
            Assert.Equal(-1.65f, At("Floor").y, 3);
            Assert.InRange(At("Floor").x, 11, 12.5f);

            Game.Start("ReferencePointController");
            Game.Run(2);
            // ReferencePoint moves about 3 units per second along x and stays at y 0.
            Assert.InRange(At("ReferencePoint").x, 5.9f, 6.1f);
            Assert.Equal(0, At("ReferencePoint").y, 2);

            Game.Start("ReferenceObject");
            Game.Run(5);
            // ReferenceObject stays still for five seconds, then covers about 59.5 units in two.
            Assert.Equal(Vector3.zero, At("ReferenceObject"));
            Game.Run(2);
            Assert.InRange(At("ReferenceObject").x, 58.5f, 60.5f);
        }

        [Fact]
        public void PlatformPlayerFollowsTargetBetweenFloorAndCeilingAndCountsCoinShare()
        {
            Game.Start("SimplePlatformController");
            Game.Run(4);
            // The coin share counts as 25 once the coin is taken.
            Assert.Equal("25", Game.Text("CoinsText"));
            Assert.Null(Game.Find("Coin"));
            Assert.InRange(At("Player").x - At("Target").x, -0.3f, 0.3f);
            Game.Do("mouse 640 720");
            Game.Run(0.1f);
            // The player follows the pointer but stops at the ceiling, 4, and the floor, -4.
            Assert.Equal(4, At("Player").y);
            Game.Do("mouse 640 0");
            Game.Run(0.1f);
            Assert.Equal(-4, At("Player").y);
        }

        [Fact]
        public void RockTakesTheBonusItMeetsAndGoesOnceOutOfView()
        {
            Game.Start("RockController");
            Game.Run(0.5f);
            Assert.True(Game.Shown("Rock") && Game.Shown("Coin"));
            Game.Run(0.5f);
            // The rock takes the coin within its first second and leaves the view by two seconds.
            Assert.True(Game.Shown("Rock") && !Game.Shown("Coin"));
            Game.Run(1);
            Assert.False(Game.Shown("Rock"));
        }

        [Fact]
        public void ScrollPanelSnapsToTheNearestButtonUnlessDragging()
        {
            Game.Start("SrollRectController");
            Game.Run(1);
            RectTransform panel = (RectTransform)Game.Find("ScrollPanel").transform;
            Assert.Equal(-300, panel.anchoredPosition.x, 2);
            Assert.Equal(50, panel.anchoredPosition.y);
            Game.Do("mouse 640 360");
            Game.Run(0.5f);
            // A 350 px drag to the left moves the panel from -300 to exactly -650 while the
            // pointer is held.
            Game.Do("mouse 290 360");
            Game.Run(1);
            Assert.Equal(new Vector2(-650, 50), panel.anchoredPosition);
            Game.Do("unmouse");
            Game.Run(1);
            // On release the panel settles from -650 to -600.
            Assert.Equal(-600, panel.anchoredPosition.x, 2);
            Assert.Equal(50, panel.anchoredPosition.y);
        }

        [Fact]
        public void WebViewMessageParsesSchemePathAndArgumentsOrLogsABadUrl()
        {
            var message = new UniWebViewMessage("uniwebview://move/to/?x=1&name=a%20b&flag&x=2");
            Assert.Equal("uniwebview", message.scheme);
            Assert.Equal("move/to", message.path);
            // The later x replaces the earlier one, %20 decodes to a space, and a key without = is
            // dropped. The trailing slash is dropped from the path.
            Assert.Equal("2", message.args["x"]);
            Assert.Equal("a b", message.args["name"]);
            Assert.False(message.args.ContainsKey("flag"));

            var log = new StringWriter();
            Debug.Output = log;
            var bad = new UniWebViewMessage("move/to");
            // A url without a scheme leaves scheme and args null and logs a message; Output is
            // reset afterwards.
            Assert.Null(bad.scheme);
            Assert.Null(bad.args);
            Assert.Contains("Bad url scheme", log.ToString());
            Debug.Output = null;
        }

        static Bone Bone(Skeleton skeleton)
        {
            // Setup rotation is 10 and scaleX is 2, while scaleY keeps its default of 1. Making it
            // the skeleton's only bone means bone index 0 targets it.
            Bone bone = new Bone(new BoneData { rotation = 10, scaleX = 2 });
            skeleton.bones.Items = new[] { bone };
            return bone;
        }

        [Fact]
        public void RotateTimelineKeysFromSetupTheShortWayScaledByAlpha()
        {
            Skeleton skeleton = new Skeleton();
            Bone bone = Bone(skeleton);
            RotateTimeline timeline = new RotateTimeline(2);
            timeline.SetFrame(0, 1, 170);
            timeline.SetFrame(1, 2, -170);
            timeline.Apply(skeleton, 0, 0.5f, null, 1);
            // Before the first frame, at time 1, the bone keeps its setup rotation.
            Assert.Equal(10, bone.rotation);
            timeline.Apply(skeleton, 0, 1.5f, null, 1);
            // Halfway between 170 and -170 the short way passes 180, not 0, so 180 is added to
            // setup 10: 190.
            Assert.Equal(190, bone.rotation, 3);
            timeline.Apply(skeleton, 0, 3, null, 0.5f);
            // Past the last frame the target is 10 - 170 = -160. From the current 190 the short
            // way is +10, and alpha 0.5 adds 5, giving 195.
            Assert.Equal(195, bone.rotation, 3);
        }

        [Fact]
        public void ScaleTimelineMultipliesSetupScaleScaledByAlpha()
        {
            Skeleton skeleton = new Skeleton();
            Bone bone = Bone(skeleton);
            ScaleTimeline timeline = new ScaleTimeline(2);
            timeline.SetFrame(0, 1, 1, 1);
            timeline.SetFrame(1, 2, 1.5f, 3);
            timeline.Apply(skeleton, 0, 0.5f, null, 1);
            // Before the first frame the setup scale (2, 1) is unchanged.
            Assert.Equal((2f, 1f), (bone.scaleX, bone.scaleY));
            timeline.Apply(skeleton, 0, 1.5f, null, 1);
            // The midpoint scale (1.25, 2) times the setup (2, 1) gives (2.5, 2).
            Assert.Equal((2.5f, 2f), (bone.scaleX, bone.scaleY));
            timeline.Apply(skeleton, 0, 5, null, 0.5f);
            // The last frame gives (3, 3); alpha 0.5 moves halfway from (2.5, 2), giving (2.75,
            // 2.5).
            Assert.Equal((2.75f, 2.5f), (bone.scaleX, bone.scaleY));
        }

        [Fact]
        public void FinalSceneShowsTheChosenBackdropAndCharacterAndGoesBackToTheMenu()
        {
            Game.Start("29", ("USER_CHOICE", 2));
            Game.Run(0.1f);
            for (int i = 0; i < 6; i++)
            {
                // Among indices 0 to 5, only the backdrop and character matching USER_CHOICE 2
                // exist.
                Assert.Equal(i == 2, Game.Find("Backdrop" + i) != null);
                Assert.Equal(i == 2, Game.Find("Character" + i) != null);
            }
            Assert.Equal("", Game.Do("click BackButton"));
            Game.Run(0.1f);
            Assert.Equal(0, Application.loadedLevel);
        }
    }
}
