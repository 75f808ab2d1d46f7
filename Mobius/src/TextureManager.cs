/*
 * Loads every texture the game draws into public fields when constructed, building each asset name
 * from a folder prefix plus a file name and passing it to the inherited LoadAsset. Layouts read
 * the fields they need, such as the title highlight images in TitleLayout and the credit segments
 * in CreditsLayout. All loading happens in the constructor, so each new TextureManager calls
 * LoadAsset again for every asset, and CreditsLayout builds its own instance this way.
 */
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Mobius {
    /// <summary>
    /// Specialises AssetFactory for Texture2D, so LoadAsset hands back textures that go straight
    /// into the fields below.
    /// </summary>
    public class TextureManager : AssetFactory<Texture2D> {
        /// <summary>
        /// Field initializers run before the constructor body, so these prefixes are already set
        /// when the loads concatenate them; changing one afterwards reloads nothing.
        /// </summary>
        public string spritePath = "Sprites/";
        public string mapPath = "Maps/";
        string geometryPath = "Geometry/";
        public string layoutPath = "Layouts/";
        /// <summary>
        /// Popups sit inside the layouts folder, so this prefix repeats layoutPath.
        /// </summary>
        public string popupPath = "Layouts/Popups/";
        public string backgroundPath = "Backgrounds/";
        public string iconPath = "Icons/";
        /// <summary>
        /// Credit images are named by number alone, 1 to 12, under this folder.
        /// </summary>
        public string creditPath = "CreditSegments/";

        /// <summary>
        /// Ship and person sprites, loaded from the sprites folder.
        /// </summary>
        public Texture2D startShip;
        public Texture2D baseShip;
        public Texture2D person;

        /// <summary>
        /// Five regular enemies and six bosses, numbered to match their asset names.
        /// </summary>
        public Texture2D enemy1;
        public Texture2D enemy2;
        public Texture2D enemy3;
        public Texture2D enemy4;
        public Texture2D enemy5;
        public Texture2D boss1;
        public Texture2D boss2;
        public Texture2D boss3;
        public Texture2D boss4;
        public Texture2D boss5;
        public Texture2D boss6;
        /// <summary>
        /// Four enemy bullet kinds and two player bullet kinds, plus plain and blue images for
        /// hits.
        /// </summary>
        public Texture2D enemybullet1;
        public Texture2D enemybullet2;
        public Texture2D enemybullet3;
        public Texture2D enemybullet4;
        public Texture2D bulletHit;
        public Texture2D bulletHitBlue;
        public Texture2D playerbullet1;
        public Texture2D playerbullet2;

        public Texture2D life;
        public Texture2D powerup;

        /// <summary>
        /// Three colour variants, each loaded as a separate asset.
        /// </summary>
        public Texture2D explosion;
        public Texture2D explosionBlue;
        public Texture2D explosionGreen;
        /// <summary>
        /// playerEnemy loads Mobius_ship_full_Enemy and worldEnemy loads Planet, so these names
        /// differ from their assets.
        /// </summary>
        public Texture2D worldEnemy;
        public Texture2D playerEnemy;

        public Texture2D part1;
        public Texture2D part2;
        public Texture2D part3;
        public Texture2D part4;
        public Texture2D part5;

        /// <summary>
        /// The closed and open states are separate textures.
        /// </summary>
        public Texture2D BlackHole;
        public Texture2D BlackHoleOpen;
        public Texture2D wings;
        public Texture2D bomb;

        /// <summary>
        /// The only texture under the geometry folder.
        /// </summary>
        public Texture2D floor;

        // layout textures
        public Texture2D credits;
        public Texture2D last;
        public Texture2D levelSelect;
        public Texture2D lose;
        public Texture2D lvl1;
        public Texture2D notlvl1;
        public Texture2D splash;
        public Texture2D title;
        public Texture2D win;
        public Texture2D winGame;
        public Texture2D escapeMenu;
        public Texture2D options;
        public Texture2D controls;

        // popup textures
        public Texture2D Exit_Screen;

        /// <summary>
        /// TitleLayout swaps between these five images as the mouse moves over each menu entry.
        /// </summary>
        public Texture2D titleNoSelections;
        public Texture2D titleStart;
        public Texture2D titleOptions;
        public Texture2D titleCredits;
        public Texture2D titleExit;

        /// <summary>
        /// Boss icons come in three states; only icon1 to icon5 have a defeated image, while icon6
        /// and icon6Hover come from the FinalBoss assets.
        /// </summary>
        public Texture2D icon1;
        public Texture2D icon2;
        public Texture2D icon3;
        public Texture2D icon4;
        public Texture2D icon5;
        public Texture2D icon6;
        public Texture2D icon1Defeated;
        public Texture2D icon2Defeated;
        public Texture2D icon3Defeated;
        public Texture2D icon4Defeated;
        public Texture2D icon5Defeated;

        public Texture2D icon1Hover;
        public Texture2D icon2Hover;
        public Texture2D icon3Hover;
        public Texture2D icon4Hover;
        public Texture2D icon5Hover;
        public Texture2D icon6Hover;

        // credits
        public Texture2D credit1;
        /// <summary>
        /// Twelve credit segments that CreditsLayout draws 1000 px apart in this order.
        /// </summary>
        public Texture2D credit2;
        public Texture2D credit3;
        public Texture2D credit4;
        public Texture2D credit5;
        public Texture2D credit6;
        public Texture2D credit7;
        public Texture2D credit8;
        public Texture2D credit9;
        public Texture2D credit10;
        public Texture2D credit11;
        public Texture2D credit12;

        /// <summary>
        /// Every texture field above is assigned here; none is loaded later on demand.
        /// </summary>
        public TextureManager(Game game)
            : base(game) {
            // sprites
            this.startShip = LoadAsset(spritePath + "Mobius_ship_start");
            this.baseShip = LoadAsset(spritePath + "Mobius_ship_base");
            this.person = LoadAsset(spritePath + "person");

            //enemies
            this.enemy1 = LoadAsset(spritePath + "Enemy1");
            this.enemy2 = LoadAsset(spritePath + "Enemy2");
            this.enemy3 = LoadAsset(spritePath + "Enemy3");
            this.enemy4 = LoadAsset(spritePath + "Enemy4");
            this.enemy5 = LoadAsset(spritePath + "Enemy5");
            this.boss1 = LoadAsset(spritePath + "Boss1");
            this.boss2 = LoadAsset(spritePath + "Boss2");
            this.boss3 = LoadAsset(spritePath + "Boss3");
            this.boss4 = LoadAsset(spritePath + "Boss4");
            this.boss5 = LoadAsset(spritePath + "Boss5");
            this.boss6 = LoadAsset(spritePath + "Boss6");
            this.bulletHit = LoadAsset(spritePath + "BulletHit");
            this.bulletHitBlue = LoadAsset(spritePath + "BulletHit_blue");
            this.enemybullet1 = LoadAsset(spritePath + "enemybullet1");
            this.enemybullet2 = LoadAsset(spritePath + "enemybullet2");
            this.enemybullet3 = LoadAsset(spritePath + "enemybullet3");
            this.enemybullet4 = LoadAsset(spritePath + "enemybullet4");
            this.playerbullet1 = LoadAsset(spritePath + "playerbullet1");
            this.playerbullet2 = LoadAsset(spritePath + "playerbullet2");
            this.life = LoadAsset(spritePath + "life");
            this.powerup = LoadAsset(spritePath + "powerup");

            this.explosion = LoadAsset(spritePath + "Explosion");
            this.explosionBlue = LoadAsset(spritePath + "Explosion_blue");
            this.explosionGreen = LoadAsset(spritePath + "Explosion_green");

            this.playerEnemy = LoadAsset(spritePath + "Mobius_ship_full_Enemy");
            this.worldEnemy = LoadAsset(spritePath + "Planet");

            // part1 to part5 are filled from Mobius_ship_part2, part4, part5, part1 and part3, in
            // that order.
            this.part1 = LoadAsset(spritePath + "Mobius_ship_part2");
            this.part2 = LoadAsset(spritePath + "Mobius_ship_part4");
            this.part3 = LoadAsset(spritePath + "Mobius_ship_part5");
            this.part4 = LoadAsset(spritePath + "Mobius_ship_part1");
            this.part5 = LoadAsset(spritePath + "Mobius_ship_part3");

            this.BlackHoleOpen = LoadAsset(spritePath + "BlackHoleOpen");
            this.BlackHole = LoadAsset(spritePath + "BlackHole");

            this.wings = LoadAsset(spritePath + "Mobius_ship_start_piece");

            // geometry
            this.floor = LoadAsset(geometryPath + "floor");

            // layouts
            this.credits = LoadAsset(layoutPath + "credits");
            this.last = LoadAsset(layoutPath + "last");
            this.levelSelect = LoadAsset(layoutPath + "levelSelect");
            // Asset names need not match field names and may contain spaces, e.g. lose is "Stage
            // Failed" and win is "StageComplete".
            this.lose = LoadAsset(layoutPath + "Stage Failed");
            this.lvl1 = LoadAsset(layoutPath + "lvl1");
            this.notlvl1 = LoadAsset(layoutPath + "notlvl1");
            this.splash = LoadAsset(layoutPath + "splash");
            this.title = LoadAsset(layoutPath + "title");
            this.win = LoadAsset(layoutPath + "StageComplete");
            winGame = LoadAsset(layoutPath + "FinalScreen");
            this.escapeMenu = LoadAsset(layoutPath + "escapeMenu");
            this.options = LoadAsset(layoutPath + "Nope");
            this.controls = LoadAsset(layoutPath + "Controls");
            //popups
            this.Exit_Screen = LoadAsset(popupPath + "Exit_Screen");

            // title
            this.titleNoSelections = LoadAsset(layoutPath + "titleNoSelections");
            // The title variants come from the layouts folder like the other screens.
            this.titleStart = LoadAsset(layoutPath + "titleStart");
            this.titleOptions = LoadAsset(layoutPath + "titleOptions");
            this.titleCredits = LoadAsset(layoutPath + "titleCredits");
            this.titleExit = LoadAsset(layoutPath + "titleExit");

            // icons
            this.icon1 = LoadAsset(iconPath + "Boss1_undefeated");
            this.icon2 = LoadAsset(iconPath + "Boss2_undefeated");
            this.icon3 = LoadAsset(iconPath + "Boss3_undefeated");
            this.icon4 = LoadAsset(iconPath + "Boss4_undefeated");
            this.icon5 = LoadAsset(iconPath + "Boss5_undefeated");
            // The sixth icon uses the FinalBoss names instead of the Boss-number pattern.
            this.icon6 = LoadAsset(iconPath + "FinalBoss");

            this.icon1Defeated = LoadAsset(iconPath + "Boss1_defeated");
            this.icon2Defeated = LoadAsset(iconPath + "Boss2_defeated");
            this.icon3Defeated = LoadAsset(iconPath + "Boss3_defeated");
            this.icon4Defeated = LoadAsset(iconPath + "Boss4_defeated");
            this.icon5Defeated = LoadAsset(iconPath + "Boss5_defeated");

            this.icon1Hover = LoadAsset(iconPath + "Boss1_hover");
            this.icon2Hover = LoadAsset(iconPath + "Boss2_hover");
            this.icon3Hover = LoadAsset(iconPath + "Boss3_hover");
            this.icon4Hover = LoadAsset(iconPath + "Boss4_hover");
            this.icon5Hover = LoadAsset(iconPath + "Boss5_hover");
            this.icon6Hover = LoadAsset(iconPath + "FinalBoss_hover");

            // credits
            this.credit1 = LoadAsset(creditPath + "1");
            // File numbers map straight to credit1 to credit12, the order CreditsLayout stacks
            // them in.
            this.credit2 = LoadAsset(creditPath + "2");
            this.credit3 = LoadAsset(creditPath + "3");
            this.credit4 = LoadAsset(creditPath + "4");
            this.credit5 = LoadAsset(creditPath + "5");
            this.credit6 = LoadAsset(creditPath + "6");
            this.credit7 = LoadAsset(creditPath + "7");
            this.credit8 = LoadAsset(creditPath + "8");
            this.credit9 = LoadAsset(creditPath + "9");
            this.credit10 = LoadAsset(creditPath + "10");
            this.credit11 = LoadAsset(creditPath + "11");
            this.credit12 = LoadAsset(creditPath + "12");
        
        }
    }

}
