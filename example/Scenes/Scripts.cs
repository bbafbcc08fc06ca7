// The host's part: the project's scripts that no scene of the game runs,
// each put on an object with what its fields need (and the main camera), as a scene of its own
// registered at build index 100 and up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Scripts
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
        {
            { "BirdController", Bird },
            { "BirdController2", Bird2 },
            { "BirdController3", Bird3 },
            { "HeroController", Hero },
            { "FloorController", Floor },
            { "ReferencePointController", ReferencePoint },
            { "ReferenceObject", ReferenceObject },
            { "SimplePlatformController", SimplePlatform },
            { "SrollRectController", SrollRect },
            { "RockController", Rock },
        };

        /// <summary>Builds and loads the scene of the script of that class name.</summary>
        public static void Load(string className)
        {
            if (!builders.ContainsKey(className))
            {
                Console.WriteLine("no scene or script " + className + "; scripts: " + string.Join(", ", builders.Keys));
                Engine.QuitRequested = true;
                return;
            }
            int index = 100 + builders.Keys.ToList().IndexOf(className);
            Engine.RegisterScene(index, () => { Kit.Camera(); builders[className](); });
            Engine.LoadScene(index);
        }

        static GameObject Box(GameObject g, bool solid = false, float width = 1, float height = 1)
        {
            BoxCollider2D box = g.AddComponent<BoxCollider2D>();
            box.isTrigger = !solid;
            box.size = new Vector2(width, height);
            return g;
        }

        static Text Label(string name) { return Kit.Text(name, Kit.UI("Canvas").transform, "", 0, 4); }

        /// <summary>The bird at the origin, a Bonus coin and a Rock ahead on its line.</summary>
        static void Bird()
        {
            Box(Kit.Obj("Bird")).AddComponent<BirdController>();
            Box(Kit.Obj("Coin", null, 10, 0, "Bonus"));
            Box(Kit.Obj("Rock", null, 20, 0, "Rock"));
        }

        /// <summary>The bird at its starting height 10, a Bonus coin and a Rock ahead on its line.</summary>
        static void Bird2()
        {
            Box(Kit.Obj("Bird", null, 0, 10)).AddComponent<BirdController2>().healthText = Label("HealthText");
            Box(Kit.Obj("Coin", null, 30, 10, "Bonus"));
            Box(Kit.Obj("Rock", null, 60, 10, "Rock"));
        }

        /// <summary>The bird falls onto solid ground (with its "ground" trigger); a row of 100 rocks lies ahead.</summary>
        static void Bird3()
        {
            GameObject bird = Box(Kit.Obj("Bird"), true);
            bird.AddComponent<Rigidbody2D>();
            BirdController3 controller = bird.AddComponent<BirdController3>();
            controller.jumpForce = 400;
            controller.jumpForceOnAir = 200;
            controller.groundCheck = Kit.Obj("GroundCheck", bird.transform, 0, -0.5f).transform;
            controller.text = Label("Text");
            Box(Box(Kit.Obj("Ground", null, 0, -3, "ground"), true, 100000, 2), false, 100000, 2.2f);
            for (int i = 0; i < 100; i++) Box(Kit.Obj("Rock", null, 30 + 2 * i, -1.5f, "Rock"));
        }

        static void Hero()
        {
            Kit.Obj("Hero").AddComponent<HeroController>();
        }

        static void Floor()
        {
            Kit.Obj("Floor", null, 0, -1.65f).AddComponent<FloorController>();
        }

        /// <summary>The reference point resting on solid ground.</summary>
        static void ReferencePoint()
        {
            GameObject point = Box(Kit.Obj("ReferencePoint"), true);
            point.AddComponent<Rigidbody2D>();
            point.AddComponent<ReferencePointController>();
            Box(Kit.Obj("Ground", null, 0, -1), true, 100000, 1);
        }

        static void ReferenceObject()
        {
            Kit.Obj("ReferenceObject").AddComponent<ReferenceObject>();
        }

        /// <summary>The player follows a target moving right at 10 a second, between floor and ceiling,
        /// over 30 coins of the 120 a level counts.</summary>
        static void SimplePlatform()
        {
            Prime31.ChooseSongManager2.totalCoins = 120;
            GameObject target = Kit.Obj("Target");
            Rigidbody2D targetBody = target.AddComponent<Rigidbody2D>();
            targetBody.gravityScale = 0;
            targetBody.velocity = new Vector2(10, 0);
            GameObject player = Box(Kit.Obj("Player"));
            player.AddComponent<Rigidbody2D>().gravityScale = 0;
            SimplePlatformController controller = player.AddComponent<SimplePlatformController>();
            controller.target11 = target;
            controller.floor = Kit.Obj("Floor", null, 0, -4);
            controller.ceiling = Kit.Obj("Ceiling", null, 0, 4);
            controller.text = Label("CoinsText");
            for (int i = 0; i < 30; i++) Box(Kit.Obj("Coin", null, 2 + i, 0, "Coins"));
        }

        /// <summary>A rock falling from the top of the view through a Bonus coin and out of the view below.</summary>
        static void Rock()
        {
            GameObject rock = Box(Kit.Obj("Rock", null, 0, 4, "Rock"));
            rock.AddComponent<SpriteRenderer>();
            rock.AddComponent<Rigidbody2D>();
            rock.AddComponent<RockController>();
            Box(Kit.Obj("Coin", null, 0, 0, "Bonus"));
        }

        /// <summary>Four buttons 300 apart on a panel left off-centre at -400; the centre at 0.</summary>
        static void SrollRect()
        {
            Transform canvas = Kit.UI("Canvas").transform;
            RectTransform panel = (RectTransform)Kit.UI("ScrollPanel", canvas, -400, 50).transform;
            SrollRectController controller = Kit.UI("ScrollRect", canvas).AddComponent<SrollRectController>();
            controller.ScrollPanel = panel;
            controller.btn = Enumerable.Range(0, 4).Select(i => Kit.LabelledButton("Button" + i, panel, "" + (i + 1), null, 300 * i, 0)).ToArray();
            controller.centerOfPanel = (RectTransform)Kit.UI("CenterOfPanel", canvas).transform;
            Kit.Drag(controller.gameObject, panel, controller.Dragging, controller.StopDragging);
        }
    }
}
