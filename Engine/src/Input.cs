/*
 * Wraps keyboard, mouse and four gamepads so callers can ask for presses and releases as edges
 * between frames. Update copies each current state into its prev field and polls fresh ones; every
 * Click and Release method compares those two snapshots, so a held key or button reports true for
 * one Update only. The confirmation and escape helpers combine pad checks with a keyboard
 * fallback.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Engine
{ // A class to simplify Keyboard, mouse and controller input
    public class Input : GameComponent
    {
        KeyboardState keyState;
        KeyboardState prevKeyState;

        MouseState mouseState;
        MouseState prevMouseState;
        /// <summary>
        /// Public copies of the mouse position, as both Vector2 and Point, refreshed in Update for
        /// code that wants coordinates without a MouseState.
        /// </summary>
        public Vector2 mouseLocation;
        public Point mousePoint;
        public Vector2 prevMouseLocation;
        public Point prevMousePoint;

        // Controller inputs need to be stored per controller(4)
        GamePadState padState1;
        GamePadState prevPadState1;
        GamePadState padState2;
        GamePadState prevPadState2;
        GamePadState padState3;
        GamePadState prevPadState3;
        GamePadState padState4;
        GamePadState prevPadState4;

        /// <summary>
        /// Only registers with the game; all states keep their defaults until the first Update
        /// polls the devices.
        /// </summary>
        public Input(Game game)
            : base(game)
        {
        }

        // Update all states for Keyboard, mouse and controller
        public override void Update(GameTime gameTime)
        {
            // Order matters: the old state must be saved before polling, or prev and current would
            // match and no edge could be seen.
            prevKeyState = keyState;
            keyState = Keyboard.GetState();

            prevMouseState = mouseState;
            mouseState = Mouse.GetState();
            mouseLocation = new Vector2(mouseState.X, mouseState.Y);
            mousePoint = new Point(mouseState.X, mouseState.Y);
            // Built from the previous mouse state, so the mouse movement between two updates is
            // mouseLocation minus prevMouseLocation.
            prevMouseLocation = new Vector2(prevMouseState.X, prevMouseState.Y);
            prevMousePoint = new Point(prevMouseState.X, prevMouseState.Y);

            prevPadState1 = padState1;
            padState1 = GamePad.GetState(PlayerIndex.One);
            prevPadState2 = padState2;
            padState2 = GamePad.GetState(PlayerIndex.Two);
            prevPadState3 = padState3;
            padState3 = GamePad.GetState(PlayerIndex.Three);
            prevPadState4 = padState4;
            padState4 = GamePad.GetState(PlayerIndex.Four);
        }

        // See if a confirmation input is triggered ('A' or Start button on controller, Enter on keyboard)
        public bool ConfirmationInput()
        {
            // Pads are scanned only when at least one reported connected at the last Update; Enter
            // is checked in either case once no pad press is found.
            if (IsControllerConnected())
            {
                for (int i = 0; i < 4; i++)
                {
                    PlayerIndex index = PlayerIndex.One;
                    // Maps the loop counter to PlayerIndex, whose values run from 0 for One to 3
                    // for Four.
                    if (i == (int)PlayerIndex.One)
                        index = PlayerIndex.One;
                    else if (i == (int)PlayerIndex.Two)
                        index = PlayerIndex.Two;
                    else if (i == (int)PlayerIndex.Three)
                        index = PlayerIndex.Three;
                    else if (i == (int)PlayerIndex.Four)
                        index = PlayerIndex.Four;

                    if (Click(index, Buttons.A) || Click(index, Buttons.Start))
                        return true;
                }
            }

            // Same edge rule as the pads: Enter counts only on the update where it goes down.
            return Click(Keys.Enter);
        }

        // See if an escape input is triggered (Back button on controller, Escape on keyboard)
        public bool EscapeInput()
        {
            if (IsControllerConnected())
            {
                for (int i = 0; i < 4; i++)
                {
                    PlayerIndex index = PlayerIndex.One;
                    if (i == (int)PlayerIndex.One)
                        index = PlayerIndex.One;
                    else if (i == (int)PlayerIndex.Two)
                        index = PlayerIndex.Two;
                    else if (i == (int)PlayerIndex.Three)
                        index = PlayerIndex.Three;
                    else if (i == (int)PlayerIndex.Four)
                        index = PlayerIndex.Four;

                    // Back on any slot from One to Four; the first one found wins.
                    if (Click(index, Buttons.Back))
                        return true;
                }
            }

            return Click(Keys.Escape);
        }

        // Mouse Inputs
        public bool LeftClick()
        {
            // True only on the update where the button goes from not pressed to pressed; holding
            // it gives false afterwards.
            return mouseState.LeftButton == ButtonState.Pressed && prevMouseState.LeftButton != ButtonState.Pressed;
        }
        public bool RightClick()
        {
            return mouseState.RightButton == ButtonState.Pressed && prevMouseState.RightButton != ButtonState.Pressed;
        }
        public bool MiddleClick()
        {
            return mouseState.MiddleButton == ButtonState.Pressed && prevMouseState.MiddleButton != ButtonState.Pressed;
        }
        public bool LeftRelease()
        {
            // Release edge: true only on the update where a pressed button comes back up.
            return mouseState.LeftButton == ButtonState.Released && prevMouseState.LeftButton != ButtonState.Released;
        }
        public bool RightRelease()
        {
            return mouseState.RightButton == ButtonState.Released && prevMouseState.RightButton != ButtonState.Released;
        }
        public bool MiddleRelease()
        {
            return mouseState.MiddleButton == ButtonState.Released && prevMouseState.MiddleButton != ButtonState.Released;
        }

        // Keyboard Inputs
        public bool Click(Keys key)
        {
            // Key went down since the previous Update; IsKeyDown below reports the held state
            // instead.
            return keyState.IsKeyDown(key) && !prevKeyState.IsKeyDown(key);
        }
        public bool IsKeyDown(Keys key)
        {
            return keyState.IsKeyDown(key);
        }
        public bool IsKeyUp(Keys key)
        {
            return keyState.IsKeyUp(key);
        }

        // Controller Inputs
        public bool Click(PlayerIndex index, Buttons button)
        {
            // Each PlayerIndex reads its own pair of cached states; any other value gives false.
            switch(index)
            {
                case PlayerIndex.One:
                    return padState1.IsButtonDown(button) && !prevPadState1.IsButtonDown(button);
                case PlayerIndex.Two:
                    return padState2.IsButtonDown(button) && !prevPadState2.IsButtonDown(button);
                case PlayerIndex.Three:
                    return padState3.IsButtonDown(button) && !prevPadState3.IsButtonDown(button);
                case PlayerIndex.Four:
                    return padState4.IsButtonDown(button) && !prevPadState4.IsButtonDown(button);
                default:
                    return false;
            }
        }

        // This one looks for button presses on controllers 1 through 4
        public bool Click(Buttons button)
        {
            // Checks slots One to Four in order and returns true at the first press edge, without
            // telling which pad it was.
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        if (padState1.IsButtonDown(button) && !prevPadState1.IsButtonDown(button))
                            return true;
                        break;
                    case 1:
                        if (padState2.IsButtonDown(button) && !prevPadState2.IsButtonDown(button))
                            return true;
                        break;
                    case 2:
                        if (padState3.IsButtonDown(button) && !prevPadState3.IsButtonDown(button))
                            return true;
                        break;
                    case 3:
                        if (padState4.IsButtonDown(button) && !prevPadState4.IsButtonDown(button))
                            return true;
                        break;
                }
            }

            return false;
        }

        // Detect whether or not a controller is connected (all 4 are checked at once)
        public bool IsConnected(PlayerIndex index)
        {
            // Polls GamePad now instead of using the state cached by Update, so it can differ from
            // IsControllerConnected within one frame.
            return GamePad.GetState(index).IsConnected;
        }
        public bool IsControllerConnected()
        {
            // Uses the cached states, so it reflects connections as of the last Update.
            return padState1.IsConnected || padState2.IsConnected || padState3.IsConnected || padState4.IsConnected;
        }

        // Detect which player index is trying to confirm with the 'A' or Start button
        public bool ControllerActionInput(out PlayerIndex? active)
        {
            // Returns at the first slot, from One to Four, with an A or Start press edge, and sets
            // active to that slot.
            PlayerIndex? index = null;
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    index = PlayerIndex.One;
                    if (Click(index.Value, Buttons.A) || Click(index.Value, Buttons.Start))
                    {
                        active = index;
                        return true;
                    }
                }
                else if (i == 1)
                {
                    index = PlayerIndex.Two;
                    if (Click(index.Value, Buttons.A) || Click(index.Value, Buttons.Start))
                    {
                        active = index;
                        return true;
                    }
                }
                if (i == 2)
                {
                    index = PlayerIndex.Three;
                    if (Click(index.Value, Buttons.A) || Click(index.Value, Buttons.Start))
                    {
                        active = index;
                        return true;
                    }
                }
                if (i == 3)
                {
                    index = PlayerIndex.Four;
                    if (Click(index.Value, Buttons.A) || Click(index.Value, Buttons.Start))
                    {
                        active = index;
                        return true;
                    }
                }
            }
            // On a miss active is still assigned, as the out parameter requires, and holds the
            // last index the loop set; only the return value tells a hit from a miss.
            active = index;
            return false;
        }
    }
}
