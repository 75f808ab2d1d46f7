/*
 * Turns enemy names and types into configured Enemy objects. TypeFromString maps a
 * case-insensitive name to a Type. CreateEnemy picks a hard-coded texture, rectangle, movement
 * strategy and firing strategy for that Type, and the EnemyDescription overload forwards its Type
 * and Position. Every call builds fresh strategy objects, so movement state belongs to one enemy,
 * while the bullet manager and the game's texture and sound managers are shared.
 */
using System;
using Microsoft.Xna.Framework;

namespace Mobius
{
    //Static class for giving enemies default behavior given only an enum
    static class EnemyFactory
    {
        //Type of enemy
        public enum Type {
            /// <summary>
            /// TypeFromString recognises each value by its name in lowercase. Adding or renaming a
            /// value needs a matching branch there and a case in CreateEnemy; otherwise the name
            /// parses as forwardSimpleEasy and the switch falls to its default.
            /// </summary>
            forwardSimpleEasy, //Named by movement->firing strategy->difficulty
            fastSimpleEasy,
            forwardSimpleHard,
            forwardSimpleScatter,

            forwardShotgunEasy,
            forwardShotgunHard,
            forwardShotgunWide,

            forwardRapidScatter,
            forwardRapidHard,

            //Zig is left to right movement, switches direction at edge of screen.

            zigSimpleEasy,
            zigSimpleHard,
            zigSimpleScatter,

            /// <summary>
            /// The lowercase e in this name does not affect parsing, because TypeFromString
            /// compares lowercase text, so zigRapidEasy or ZIGRAPIDEASY both map here.
            /// </summary>
            zigRapideasy,
            zigRapidHard,

            zigShotgun,

            zigLongRapid,
            zigLongShotgun,
            zigLongSimple,

            zigFullSimple,
            zigFullRapid,

            //simple retreat
            retreatSimple,
            retreatScatter,
            retreatShotgun,

            retreatLeft,
            retreatRight,

            //slideStopGo movement
            stopgoSimple,
            stopgoScatter,
            stopgoShotgun,

            /// <summary>
            /// CreateEnemy gives every boss the longer constructor call with two sound arguments.
            /// boss4 and boss5 move with Boss2MovementStrategy, while boss1, boss2, boss3 and boss6
            /// use Boss1MovementStrategy.
            /// </summary>
            boss1,
            boss2,
            boss3,
            boss4,
            boss5,
            boss6,

            /// <summary>
            /// These two are built with the same longer argument list as the bosses; PlayerEnemy,
            /// PlanetEnemy and boss6 pass null for the first sound and bossplosion for the second.
            /// </summary>
            PlayerEnemy,
            PlanetEnemy,
        }

        //Maps a string to an enemy type
        public static Type TypeFromString(string name)
        {
            // ToLower makes matching case-insensitive, and a null name throws
            // NullReferenceException here instead of reaching the fallback. For example,
            // "ForwardShotgunWide" becomes "forwardshotgunwide" and returns
            // Type.forwardShotgunWide.
            string lowName = name.ToLower();

            //Forward - Simple movement
            if (lowName.Equals("forwardsimpleeasy"))
                return Type.forwardSimpleEasy;
            if (lowName.Equals("fastsimpleeasy"))
                return Type.fastSimpleEasy;
            if (lowName.Equals("forwardsimplehard"))
                return Type.forwardSimpleHard;
            if (lowName.Equals("forwardsimplescatter"))
                return Type.forwardSimpleScatter;

            //Shotgun movement
            if (lowName.Equals("forwardshotguneasy"))
                return Type.forwardShotgunEasy;
            if (lowName.Equals("forwardshotgunhard"))
                return Type.forwardShotgunHard;
            if (lowName.Equals("forwardshotgunwide"))
                return Type.forwardShotgunWide;

            //Rapid movement
            if (lowName.Equals("forwardrapidscatter"))
                return Type.forwardRapidScatter;
            if (lowName.Equals("forwardrapidhard"))
                return Type.forwardRapidHard;

            //Zig movement

            if (lowName.Equals("zigsimpleeasy"))
                return Type.zigSimpleEasy;
            if (lowName.Equals("zigsimplehard"))
                return Type.zigSimpleHard;
            if (lowName.Equals("zigsimplescatter"))
                return Type.zigSimpleScatter;

            if (lowName.Equals("zigrapideasy"))
                return Type.zigRapideasy;
            if (lowName.Equals("zigrapidhard"))
                return Type.zigRapidHard;

            if (lowName.Equals("zigshotgun"))
                return Type.zigShotgun;

            if (lowName.Equals("ziglongrapid"))
                return Type.zigLongRapid;
            if (lowName.Equals("ziglongshotgun"))
                return Type.zigLongShotgun;
            if (lowName.Equals("ziglongsimple"))
                return Type.zigLongSimple;
            if (lowName.Equals("zigfullsimple"))
                return Type.zigFullSimple;
            if (lowName.Equals("zigfullrapid"))
                return Type.zigFullRapid;

            //Simple retreat movement
            if (lowName.Equals("retreatsimple"))
                return Type.retreatSimple;
            if (lowName.Equals("retreatscatter"))
                return Type.retreatScatter;
            if (lowName.Equals("retreatshotgun"))
                return Type.retreatShotgun;

            if (lowName.Equals("stopgoscatter"))
                return Type.stopgoScatter;
            if (lowName.Equals("stopgoshotgun"))
                return Type.stopgoShotgun;
            if (lowName.Equals("stopgosimple"))
                return Type.stopgoSimple;

            if (lowName.Equals("retreatleft"))
                return Type.retreatLeft;
            if (lowName.Equals("retreatright"))
                return Type.retreatRight;

            if (lowName.Equals("boss1"))
                return Type.boss1;

            if (lowName.Equals("boss2"))
                return Type.boss2;

            if (lowName.Equals("boss3"))
                return Type.boss3;

            if (lowName.Equals("boss4"))
                return Type.boss4;

            if (lowName.Equals("boss5"))
                return Type.boss5;

            if (lowName.Equals("boss6"))
                return Type.boss6;

            if (lowName.Equals("playerenemy"))
                return Type.PlayerEnemy;

            if (lowName.Equals("planetenemy"))
                return Type.PlanetEnemy;

            // Any unmatched name, such as a typo, yields forwardSimpleEasy, so a misspelt name
            // still spawns an enemy instead of failing.
            return Type.forwardSimpleEasy;
        }

        //Creates an enemy of the given type with default behavior
        public static Enemy CreateEnemy(Game game, BulletCollectionManager bulletManager, Type type, Vector2 position)
        {
            // The cast throws InvalidCastException if game is not a Game1; it is needed to reach
            // textureManager and soundManager. Every named Type has its own case, so the default
            // below is reached only by values cast from numbers outside the enum.
            Game1 g = (Game1)game;
            switch (type)
            {
                //fast simple easy
                //it moves a lot faster than the enemy1 - forward simple's movement
                case Type.fastSimpleEasy:
                    // MovementStrategy's move leaves delta alone, so this enemy keeps delta (0,
                    // 4), twice the (0, 2) of the plain forward types.
                    return new Enemy(game, g.textureManager.enemy3, enemy3Rect, position, 50.0f, 1, false, true, 4, new MovementStrategy(4), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, 1.0f, 5, 0.9f));

                //forward rapid front focused
                case Type.forwardRapidHard:
                    // forwardRapidHard and forwardRapidScatter share texture, rectangle and
                    // movement. Their rapid-fire fourth, fifth and seventh arguments differ
                    // (.5f/1f, 7/5, 5/45), and Enemy's ninth argument is 10 versus 6.
                    return new Enemy(game, g.textureManager.enemy4, enemy4Rect, position, 50.0f, 1f, false, true, 10, new MovementStrategy(2), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, .5f, 7, 100, 5, 0.5f));

                //forward rapid scatter
                case Type.forwardRapidScatter:
                    return new Enemy(game, g.textureManager.enemy4, enemy4Rect, position, 50.0f, 1, false, true, 6, new MovementStrategy(2), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, 1f, 5, 100, 45, 0.5f));

                //forward shotgun
                case Type.forwardShotgunEasy:
                    // The three forward shotgun types differ only in Enemy's ninth argument (4,
                    // 10, 6) and the shotgun's fourth to sixth arguments: 1f, 3, 90 for Easy;
                    // .75f, 7, 90 for Hard; 1f, 5, 180 for Wide.
                    return new Enemy(game, g.textureManager.enemy5, enemy5Rect, position, 50.0f, 1, false, true, 4, new MovementStrategy(2), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, 1f, 3, 90.0f));

                case Type.forwardShotgunHard:
                    return new Enemy(game, g.textureManager.enemy5, enemy5Rect, position, 50.0f, 1, false, true, 10, new MovementStrategy(2), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, .75f, 7, 90.0f));

                case Type.forwardShotgunWide:
                    return new Enemy(game, g.textureManager.enemy5, enemy5Rect, position, 50.0f, 1, false, true, 6, new MovementStrategy(2), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, 1f, 5, 180.0f));

                //Simple
                case Type.forwardSimpleEasy:
                    // Easy, Hard and Scatter share texture, rectangle and delta (0, 2). They
                    // differ in Enemy's ninth argument (2, 6, 4) and in the firing arguments from
                    // the bullet texture on.
                    return new Enemy(game, g.textureManager.enemy1, enemy1Rect, position, 50.0f, 1.0f, false, true, 2, new MovementStrategy(2), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, 1.0f, 5, 0.9f));

                case Type.forwardSimpleHard:
                    return new Enemy(game, g.textureManager.enemy1, enemy1Rect, position, 50.0f, 1f, false, true, 6, new MovementStrategy(2), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, .3f, 20, 0.2f));

                case Type.forwardSimpleScatter:
                    return new Enemy(game, g.textureManager.enemy1, enemy1Rect, position, 50.0f, 1f, false, true, 4, new MovementStrategy(2), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet1, 5, .5f, 45, .2f));

                //Zig Long
                //Rapid
                case Type.zigLongRapid:
                    // The third ZigMovementStrategy argument is true when the spawn X is at or
                    // right of the viewport's middle. Width / 2 is integer division, so on an
                    // 800-wide viewport X 400 gives true and X 399.9 gives false. The long zigs
                    // pass .5f first and 1.5f last, where the short ones pass 2f and 1f.
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 4, new ZigMovementStrategy(.5f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1.5f), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, .5f, 7, 100, 5, 0.5f));

                //Shotgun
                case Type.zigLongShotgun:
                    // Uses texture enemy5 with enemy2Rect, the rectangle of the other zig types,
                    // and the same movement arguments as zigLongRapid.
                    return new Enemy(game, g.textureManager.enemy5, enemy2Rect, position, 50.0f, 1f, false, true, 4, new ZigMovementStrategy(.5f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1.5f), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, 1f, 3, 90.0f));

                //Short
                //Rapid
                case Type.zigRapideasy:
                    // The short zig types share ZigMovementStrategy(2f, 150, ..., 1f).
                    // zigRapideasy and zigRapidHard differ in Enemy's ninth argument (4, 8) and
                    // the rapid fire's fourth and fifth arguments (1f, 3 versus .5f, 7).
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 4, new ZigMovementStrategy(2f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, 1f, 3, 100, 5, 0.5f));

                case Type.zigRapidHard:
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 8, new ZigMovementStrategy(2f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, .5f, 7, 100, 5, 0.5f));

                //Shotgun
                case Type.zigShotgun:
                    return new Enemy(game, g.textureManager.enemy5, enemy2Rect, position, 50.0f, 1f, false, true, 8, new ZigMovementStrategy(2f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, 1f, 5, 90.0f));

                //simple
                case Type.zigSimpleEasy: 
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 2, new ZigMovementStrategy(2f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, 1.0f, 5, 0.9f));

                case Type.zigSimpleHard:
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 6, new ZigMovementStrategy(2f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, .3f, 20, 0.2f));

                case Type.zigSimpleScatter:
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 4, new ZigMovementStrategy(2f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet1, 5, .5f, 45, .2f));
                //Simple
                case Type.zigLongSimple:
                    // Passes the short zigs' movement arguments (2f, 150, ..., 1f) rather than the
                    // .5f and 1.5f of zigLongRapid and zigLongShotgun. It differs from
                    // zigSimpleScatter only in its fifth firing argument, 5 instead of 45.
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 4, new ZigMovementStrategy(2f, 150, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet1, 5, .5f, 5, .2f));
                //Full
                //Simple
                case Type.zigFullSimple:
                    // The full zig types differ from the short ones in movement only by the second
                    // argument, 300 instead of 150.
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 4, new ZigMovementStrategy(2f, 300, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet1, 5, .5f, 5, .2f));
                //Rapid
                case Type.zigFullRapid:
                    return new Enemy(game, g.textureManager.enemy2, enemy2Rect, position, 50.0f, 1f, false, true, 4, new ZigMovementStrategy(2f, 300, position.X >= game.GraphicsDevice.Viewport.Width / 2, 1f), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, 0.5f, 7, 100, 5, 0.5f));


                //Retreat Movement
                //Sliding Retreat
                //Simple
                case Type.retreatSimple:
                    // The three retreat types share SlideStopGoMovementStrategy(5f, 200, 2.5f,
                    // true). The stopgo types below use (2f, 100, 2f, false), and retreatLeft and
                    // retreatRight use (2f, 150, 2.0f, true) plus a fifth argument.
                    return new Enemy(game, g.textureManager.enemy3, enemy3Rect, position, 50.0f, 1f, false, true, 6, new SlideStopGoMovementStrategy(5f, 200, 2.5f, true), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, 0.3f, 20, 0.2f));
                //Scatter
                case Type.retreatScatter:
                    return new Enemy(game, g.textureManager.enemy4, enemy4Rect, position, 50.0f, 1f, false, true, 6, new SlideStopGoMovementStrategy(5f, 200, 2.5f, true), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, 1f, 5, 100, 45, 0.5f));
                //shotgun
                case Type.retreatShotgun:
                    // Pairs texture enemy5 with enemy3Rect, as stopgoShotgun does, rather than
                    // with enemy5Rect.
                    return new Enemy(game, g.textureManager.enemy5, enemy3Rect, position, 50.0f, 1f, false, true, 4, new SlideStopGoMovementStrategy(5f, 200, 2.5f, true), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, 1f, 3, 90.0f));


                //Slide stop and go movement
                //Scatter
                case Type.stopgoScatter:
                    return new Enemy(game, g.textureManager.enemy4, enemy4Rect, position, 50.0f, 1f, false, true, 6, new SlideStopGoMovementStrategy(2f, 100, 2f, false), new RapidFiringStrategy(bulletManager, g.textureManager.enemybullet2, 11, 1f, 5, 100, 45, 0.5f));
                //shotgun
                case Type.stopgoShotgun:
                    return new Enemy(game, g.textureManager.enemy5, enemy3Rect, position, 50.0f, 1f, false, true, 4, new SlideStopGoMovementStrategy(2f, 100, 2f, false), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, 1f, 3, 90.0f));
                //simple
                case Type.stopgoSimple:
                    return new Enemy(game, g.textureManager.enemy3, enemy3Rect, position, 50.0f, 1f, false, true, 6, new SlideStopGoMovementStrategy(2f, 100, 2f, false), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, 0.3f, 20, 0.2f));

                //sliding left or right retreat
                case Type.retreatLeft:
                    // The two sideways retreats differ only in the sign of the last movement
                    // argument, -1.0f here and 1.0f for retreatRight. Both pass 0 as the fifth
                    // firing argument, where the other simple firing setups pass 5, 20 or 45.
                    return new Enemy(game, g.textureManager.enemy1, enemy1Rect, position, 50.0f, 1f, false, true, 5, new SlideStopGoMovementStrategy(2f, 150, 2.0f, true, -1.0f), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, 0.3f, 0, 0.2f));

                case Type.retreatRight:
                    return new Enemy(game, g.textureManager.enemy1, enemy1Rect, position, 50.0f, 1f, false, true, 5, new SlideStopGoMovementStrategy(2f, 150, 2.0f, true, 1.0f), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet4, 5, 0.3f, 0, 0.2f));

                case Type.PlayerEnemy:
                    // PlayerEnemy reuses boss3Rect and Boss1MovementStrategy, with the player's
                    // bullet texture in its shotgun; its ninth argument, 240, is the largest in
                    // the factory.
                    return new Enemy(game, g.textureManager.playerEnemy, boss3Rect, position, 164f, 1f, false, true, 240, new Boss1MovementStrategy(position), new ShotgunFiringStrategy(bulletManager, g.textureManager.playerbullet2, 11, 0.5f, 3, 60.0f), null, g.soundManager.bossplosion, true);
                case Type.PlanetEnemy:
                    // The only case with an inline rectangle and a base FiringStrategy; its third
                    // movement argument, 99999f, is far larger than any other case's.
                    return new Enemy(game, g.textureManager.worldEnemy, new Rectangle(50, 50, 100, 100), position, 200f, 1f, false, true, 100, new SlideStopGoMovementStrategy(1f, 200, 99999f, false), new FiringStrategy(bulletManager, g.textureManager.enemybullet1, 11), null, g.soundManager.bossplosion,true);
                case Type.boss6:
                    // boss6 has no rectangle of its own and reuses boss4Rect.
                    return new Enemy(game, g.textureManager.boss6, boss4Rect, position, 120, 1f, false, true, 220, new Boss1MovementStrategy(position), new LastBossFiringStrategy(bulletManager, g.textureManager.enemybullet1,11), null, g.soundManager.bossplosion, true);
                    
                case Type.boss5:
                    // boss5's shotgun passes 24 and 360f, where boss1 and boss3 pass 4 or 9 and
                    // 135f.
                    return new Enemy(game, g.textureManager.boss5, boss5Rect, position, 120, 1f, false, true, 220, new Boss2MovementStrategy(position), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, .8f, 24, 360f), g.soundManager.boss5, g.soundManager.boss5death, true);

                case Type.boss4:
                    return new Enemy(game, g.textureManager.boss4, boss4Rect, position, 120, 1f, false, true, 220, new Boss2MovementStrategy(position), new BossRapidFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11), g.soundManager.boss4, g.soundManager.boss4death, true);

                case Type.boss3:
                    return new Enemy(game, g.textureManager.boss3, boss3Rect, position, 120, 1f, false, true, 220, new Boss1MovementStrategy(position), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, .4f, 9, 135f), g.soundManager.boss3, g.soundManager.boss3death, true);

                case Type.boss2:
                    return new Enemy(game, g.textureManager.boss2, boss2Rect, position, 120, 1f, false, true, 220, new Boss1MovementStrategy(position), new BossRapidFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11), g.soundManager.boss2, g.soundManager.boss2death, true);

                case Type.boss1:
                    // boss1's ninth argument is 120, where boss2 to boss6 pass 220.
                    return new Enemy(game, g.textureManager.boss1, boss1Rect, position, 120, 1f, false, true, 120, new Boss1MovementStrategy(position), new ShotgunFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, .8f, 4, 135f), g.soundManager.boss1, g.soundManager.boss1death, true);

                default:
                    // Reached only by out-of-range values. It differs from forwardSimpleEasy,
                    // which unknown strings map to: this case uses delta (0, 1), enemybullet1 and
                    // a ninth argument of 3.
                    return new Enemy(game, g.textureManager.enemy1, enemy1Rect, position, 50.0f, 1, false, true, 3, new MovementStrategy(1), new SimpleFiringStrategy(bulletManager, g.textureManager.enemybullet1, 11, 1f, 5, 0.9f));
                
            }
        }

        //Creates an enemy of the given description - Trivial wrapper for CreateEnemy(Game, BulletCollectionManager, Type, Vector)
        public static Enemy CreateEnemy(Game game, BulletCollectionManager bulletManager, EnemyDescription description)
        {
            // Reads only Type and Position; a null description throws NullReferenceException.
            return CreateEnemy(game, bulletManager, description.Type, description.Position);
        }

        /// <summary>
        /// Each Rectangle is (x, y, width, height), so enemy1Rect spans x 8 to 44 and y 14 to 38.
        /// These are public, writable static fields, so changing one affects every later
        /// CreateEnemy call that reads it.
        /// </summary>
        public static Rectangle enemy1Rect = new Rectangle(8, 14, 36, 24);
        public static Rectangle enemy2Rect = new Rectangle(0, 0, 50, 25);
        public static Rectangle enemy3Rect = new Rectangle(0, 11, 50, 15);
        public static Rectangle enemy4Rect = new Rectangle(0, 15, 50, 20);
        public static Rectangle enemy5Rect = new Rectangle(14, 0, 20, 25);
        public static Rectangle boss2Rect = new Rectangle(30, 40, 60, 40);
        public static Rectangle boss1Rect = new Rectangle(42, 40, 36, 40);
        public static Rectangle boss3Rect = new Rectangle(0, 0, 120, 60);
        public static Rectangle boss4Rect = new Rectangle(18, 40, 80, 30);
        public static Rectangle boss5Rect = new Rectangle(24,20,70,70);
    }
}
