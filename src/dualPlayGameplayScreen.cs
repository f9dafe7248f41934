/*
 * Runs a turn-based game for two local players on a grid of 7 columns by 9 rows. Each player moves
 * a cursor, selects one of their own pieces, and then moves it one square with a direction input.
 * HandleInput does all of the gameplay. It reads edge-triggered gamepad and keyboard input for
 * whichever player holds the turn and asks Board.game_logic to judge each move. It then mirrors
 * the result onto the sprite list, moving or removing sprites that it finds by their pixel
 * position. Draw renders the board, cursors, markers and live sprites, and also moves gameEnd from
 * 601 to 602. A move that reports a winner sets gameEnd to 603, and the next HandleInput call
 * hands off to a win screen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xna_codecamp_v2.Objects;
namespace Xna_codecamp_v2
{
    /// <summary>
    /// Game screen for two players sharing one machine. The board field holds the game model and
    /// the sprites and cursors hold what is shown; HandleInput keeps the two in step after every
    /// judged move.
    /// </summary>
    class dualPlayGameplayScreen : GameScreen
    {
        /// <summary>
        /// Created in LoadContent and owned by this screen, so UnloadContent can release every
        /// asset loaded through it.
        /// </summary>
        ContentManager content;
        SpriteFont gameFont;
        SoundEffect fight, punch, slap, alarm, mice, cat, dog, wolf, panther, lion, tiger, ele;
        /// <summary>
        /// Each instance is made from the effect with the matching name above, and Play is called
        /// on these when a piece is selected or captured.
        /// </summary>
        SoundEffectInstance fightInstance, punchInstance, slapInstance, alarmIn,miceIn, catIn, dogIn, wolfIn, pantherIn, lionIn, tigerIn, eleIn;
        Song background;
        Texture2D board_img, cursor1_img, cursor2_img, water_img, trap1, trap2, trap3, trap4, trap5, trap6, nest1, nest2;
        /// <summary>
        /// Pixel origin of the board image. Squares are 60 pixels wide, so column c, row r starts
        /// at (190 + 60c, 30 + 60r); the nest, trap and water positions in Draw follow this rule.
        /// </summary>
        Vector2 board_point = new Vector2(190, 30);
        /// <summary>
        /// Player 1's cursor starts 3 pixels inside the top-left square (column 0, row 0). Its
        /// column and row are recovered as (X - 193) / 60 and (Y - 33) / 60.
        /// </summary>
        Vector2 cursor_point1 = new Vector2(193, 33);
        /// <summary>
        /// Player 2's cursor starts on the bottom-right square: (553 - 193) / 60 = 6 and (513 - 33)
        /// / 60 = 8, so the grid spans columns 0 to 6 and rows 0 to 8.
        /// </summary>
        Vector2 cursor_point2 = new Vector2(553, 513);
        /// <summary>
        /// Player 1's input from the previous frame, seeded at construction so the first release
        /// comparison has a baseline. It is updated only at the end of player 1's input block.
        /// </summary>
        GamePadState pg1_keyState = GamePad.GetState(PlayerIndex.One);
        KeyboardState pc1_keyState = Keyboard.GetState();
        /// <summary>
        /// Player 2's input from the previous frame, updated only at the end of player 2's input
        /// block.
        /// </summary>
        GamePadState pg2_keyState = GamePad.GetState(PlayerIndex.Two);
        KeyboardState pc2_keyState = Keyboard.GetState();
        /// <summary>
        /// Board model: game_logic judges moves and getCoordi maps a grid square to the pixel
        /// position its sprite must sit at.
        /// </summary>
        Board board = new Board();
        /// <summary>
        /// Sprites of pieces still in play. A sprite is found by comparing its Position with
        /// getCoordi of its square, so each live sprite must sit exactly on its square's coordinate
        /// and no two may share one.
        /// </summary>
        List<Sprite> _listOfSprites = new List<Sprite>();
        /// <summary>
        /// Square, piece and grid indices captured when a player presses select. They stay fixed
        /// while that piece waits for a direction input, and every move branch reads them.
        /// </summary>
        Node temp_node;
        GamePiece temp_piece;
        Sprite cat_1, cat_2, dog_1, dog_2, wolf_1, wolf_2, tiger_1, tiger_2, lion_1, lion_2, elephant_1, elephant_2, rat_1, rat_2, leopard_1, leopard_2;
        int temp_x, temp_y;
        /// <summary>
        /// Selection state: 402 means the cursor moves freely, and 401 means a piece is selected so
        /// the next direction input is sent to game_logic as a move. Every judged move, whether
        /// accepted or refused, sets it back to 402.
        /// </summary>
        int choose_piece = 402;
        int result;
        /// <summary>
        /// Set only together with gameEnd = 603, and read to choose the win message.
        /// </summary>
        int winner;
        /// <summary>
        /// Play state: 601 before the first Draw, 602 once Draw has run, and 603 once a move has
        /// produced a winner. Both players' input blocks run only while it is not 603.
        /// </summary>
        int gameEnd = 601;
        /// <summary>
        /// Picks whose input block runs. It flips only after a plain move or a capture, so after a
        /// refused move the same player stays on turn.
        /// </summary>
        int turn = (int)GameMasterVar.playerKey.Player1;

        public dualPlayGameplayScreen()
        {
            // Durations for the base screen's fade in and out; Draw fades to black while
            // TransitionPosition is above zero.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Loads fonts, sounds, music and textures, and builds the sixteen piece sprites on their
        /// starting squares. Player 1's pieces start in rows 0 to 2 and player 2's in rows 6 to 8.
        /// </summary>
        public override void LoadContent()
        {
            // Builds the content manager only if none exists, so another LoadContent call reuses
            // the same one.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            gameFont = content.Load<SpriteFont>("gamefont");
            //Sounds
            mice = content.Load<SoundEffect>(@"sound\mice");
            cat = content.Load<SoundEffect>(@"sound\cat");
            dog = content.Load<SoundEffect>(@"sound\dog");
            wolf = content.Load<SoundEffect>(@"sound\wolf");
            panther = content.Load<SoundEffect>(@"sound\panther");
            lion = content.Load<SoundEffect>(@"sound\lion");
            tiger = content.Load<SoundEffect>(@"sound\tiger");
            ele = content.Load<SoundEffect>(@"sound\elephant");
            // Each piece sound gets its own instance so the selection switch in HandleInput can
            // play it directly.
            miceIn = mice.CreateInstance();
            catIn = cat.CreateInstance();
            dogIn = dog.CreateInstance();
            wolfIn = wolf.CreateInstance();
            pantherIn = panther.CreateInstance();
            lionIn = lion.CreateInstance();
            tigerIn = tiger.CreateInstance();
            eleIn = ele.CreateInstance();

            //alarm, fight
            alarm = content.Load<SoundEffect>(@"sound\44737_1082_1383");
            // Like the piece sounds, the alarm and the three capture sounds are played through
            // instances; capture plays fight, punch and slap together.
            alarmIn = alarm.CreateInstance();
            fight = content.Load<SoundEffect>(@"sound\02zd428");
            fightInstance = fight.CreateInstance();
            punch = content.Load<SoundEffect>(@"sound\PUNCH");
            punchInstance = punch.CreateInstance();
            slap = content.Load<SoundEffect>(@"sound\slap");
            slapInstance = slap.CreateInstance();

            // Background music starts as soon as content loads, at three-quarter volume, and
            // UnloadContent stops it.
            background = content.Load<Song>(@"sound\zuma");
            MediaPlayer.Volume = 0.75f;
            MediaPlayer.Play(background);
            
            board_img = content.Load<Texture2D>("board_2");
            cursor1_img = content.Load<Texture2D>("cursor_1");
            cursor2_img = content.Load<Texture2D>("cursor_2");
            water_img = content.Load<Texture2D>("water");
            // All six trap loads, and both nest loads, name the same asset; the ContentManager
            // returns its cached copy when an asset name is loaded again.
            trap1 = content.Load<Texture2D>("trap");
            trap2 = content.Load<Texture2D>("trap");
            trap3 = content.Load<Texture2D>("trap");
            trap4 = content.Load<Texture2D>("trap");
            trap5 = content.Load<Texture2D>("trap");
            trap6 = content.Load<Texture2D>("trap");
            nest1 = content.Load<Texture2D>("nest");
            nest2 = content.Load<Texture2D>("nest");

            // Each sprite's Position comes from board.getCoordi(column, row), the same call
            // HandleInput later uses to find the sprite on a square. These columns and rows must
            // match where Board places its pieces, or those lookups will miss.
            cat_1 = new Sprite(true, content.Load<Texture2D>("cat_1"), board.getCoordi(5, 1), Color.White);
            _listOfSprites.Add(cat_1);
            dog_1 = new Sprite(true, content.Load<Texture2D>("dog_1"), board.getCoordi(1, 1), Color.White);
            _listOfSprites.Add(dog_1);
            tiger_1 = new Sprite(true, content.Load<Texture2D>("tiger_1"), board.getCoordi(6, 0), Color.White);
            _listOfSprites.Add(tiger_1);
            lion_1 = new Sprite(true, content.Load<Texture2D>("lion_1"), board.getCoordi(0, 0), Color.White);
            _listOfSprites.Add(lion_1);
            rat_1 = new Sprite(true, content.Load<Texture2D>("rat_1"), board.getCoordi(0, 2), Color.White);
            _listOfSprites.Add(rat_1);
            leopard_1 = new Sprite(true, content.Load<Texture2D>("leopard_1"), board.getCoordi(2, 2), Color.White);
            _listOfSprites.Add(leopard_1);
            wolf_1 = new Sprite(true, content.Load<Texture2D>("wolf_1"), board.getCoordi(4, 2), Color.White);
            _listOfSprites.Add(wolf_1);
            elephant_1 = new Sprite(true, content.Load<Texture2D>("elephant_1"), board.getCoordi(6, 2), Color.White);
            _listOfSprites.Add(elephant_1);
            cat_2 = new Sprite(true, content.Load<Texture2D>("cat_2"), board.getCoordi(1, 7), Color.White);
            _listOfSprites.Add(cat_2);
            dog_2 = new Sprite(true, content.Load<Texture2D>("dog_2"), board.getCoordi(5, 7), Color.White);
            _listOfSprites.Add(dog_2);
            tiger_2 = new Sprite(true, content.Load<Texture2D>("tiger_2"), board.getCoordi(0, 8), Color.White);
            _listOfSprites.Add(tiger_2);
            lion_2 = new Sprite(true, content.Load<Texture2D>("lion_2"), board.getCoordi(6, 8), Color.White);
            _listOfSprites.Add(lion_2);
            rat_2 = new Sprite(true, content.Load<Texture2D>("rat_2"), board.getCoordi(6, 6), Color.White);
            _listOfSprites.Add(rat_2);
            leopard_2 = new Sprite(true, content.Load<Texture2D>("leopard_2"), board.getCoordi(4, 6), Color.White);
            _listOfSprites.Add(leopard_2);
            wolf_2 = new Sprite(true, content.Load<Texture2D>("wolf_2"), board.getCoordi(2, 6), Color.White);
            _listOfSprites.Add(wolf_2);
            elephant_2 = new Sprite(true, content.Load<Texture2D>("elephant_2"), board.getCoordi(0, 6), Color.White);
            _listOfSprites.Add(elephant_2);
           
            // Tells the game loop not to catch up on the time spent loading, so the first frame
            // after loading does not see one long elapsed time.
            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        /// Stops the music started in LoadContent and releases every asset loaded through this
        /// screen's content manager.
        /// </summary>
        public override void UnloadContent()
        {
            MediaPlayer.Stop();
            content.Unload();
        }

        /// <summary>
        /// Only forwards to the base screen; every gameplay change happens in HandleInput.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            // These states are used only for the pause check. The gameplay blocks below read the
            // devices directly through GamePad.GetState and Keyboard.GetState.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                    ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
                
            }
            else
            {
                // Player 1's turn. Each input check is edge-triggered: a D-pad button or key fires
                // on the frame it is released after being held, and a thumbstick fires on the
                // frame its axis first reaches full deflection. Holding an input therefore gives
                // one step, not one per frame.
                if (gameEnd != 603&&turn==(int)GameMasterVar.playerKey.Player1)
                {

                    // The Back button on either gamepad calls Exit, no matter which player holds
                    // the turn.
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed||GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed) this.Exit();
                    // Move the sprite around.

                    GamePadState pg1 = GamePad.GetState(PlayerIndex.One);
                    // Both keyboard reads give the same state; this block compares only pc1 with
                    // pc1_keyState.
                    KeyboardState pc1 = Keyboard.GetState();
                    GamePadState pg2 = GamePad.GetState(PlayerIndex.Two);
                    KeyboardState pc2 = Keyboard.GetState();

                    // Right. The direction and select checks form one else-if chain, so at most
                    // one of them is handled per call, in the order right, down, up, left, select.
                    if (pg1.DPad.Right == ButtonState.Released && pg1_keyState.DPad.Right == ButtonState.Pressed || pg1_keyState.ThumbSticks.Left.X != 1 && pg1.ThumbSticks.Left.X == 1 || pc1.IsKeyUp(Keys.Right) && pc1_keyState.IsKeyDown(Keys.Right))
                    {
                        // With nothing selected, the cursor steps one square right while X < 553,
                        // that is, while it is not in column 6. With a piece selected, the cursor
                        // still sits on that piece, so the same bound keeps the target square on
                        // the grid.
                        if (choose_piece == 402 && cursor_point1.X < 553) cursor_point1.X += 60;
                        else if (choose_piece == 401 && cursor_point1.X < 553)
                        {
                            // Asks the board to judge moving the selected piece one column right.
                            // The branches below mirror the returned outcome on the sprites and
                            // cursor.
                            result = board.game_logic(temp_piece, board.getSquare(temp_x + 1, temp_y), temp_x, temp_y);
                            // Plain move: the mover's sprite shifts to the target square, the
                            // cursor follows, the selection clears, and the turn passes to player
                            // 2.
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x + 1, temp_y);
                                cursor_point1.X += 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player2;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                // The defender's sprite is removed before the attacker's sprite is
                                // moved. If the attacker moved first, two sprites would share the
                                // target position and Find could return the wrong one.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x + 1, temp_y))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x + 1, temp_y);
                                cursor_point1.X += 60;
                                choose_piece = 402;
                                // Explosion and smoke particles and the three capture sounds mark
                                // the captured square at its pixel position.
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x + 1, temp_y));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x + 1, temp_y));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();

                                turn = (int)GameMasterVar.playerKey.Player2;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x + 1, temp_y);
                                // Winning move: the sprite and cursor move as in a plain move, but
                                // the turn is not passed. Instead gameEnd becomes 603, which
                                // blocks further moves and makes the next HandleInput call load
                                // the win screen.
                                cursor_point1.X += 60;
                                choose_piece = 402;

                                winner = (int)GameMasterVar.playerKey.Player1;

                                this.gameEnd = 603;

                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                // A refused move, and any result not matched above, only clears
                                // the selection. The turn stays with player 1, who must select
                                // again.
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }

                    }
                    else if (pg1.DPad.Down == ButtonState.Released && pg1_keyState.DPad.Down == ButtonState.Pressed || pg1_keyState.ThumbSticks.Left.Y != -1 && pg1.ThumbSticks.Left.Y == -1 || pc1.IsKeyUp(Keys.Down) && pc1_keyState.IsKeyDown(Keys.Down))
                    {
                        // Down: the same flow as Right, along Y. The cursor steps down while Y <
                        // 513; for example, from Y = 453 (row 7) one step gives 513 (row 8), and
                        // further presses are ignored. The target is row temp_y + 1.
                        if (choose_piece == 402 && cursor_point1.Y < 513) cursor_point1.Y += 60;
                        else if (choose_piece == 401 && cursor_point1.Y < 513)
                        {
                            result = board.game_logic(temp_piece, board.getSquare(temp_x, temp_y + 1), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point1.Y += 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player2;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                // Same order as in the Right branch: the captured sprite goes
                                // first, then the mover takes its square.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y + 1))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point1.Y += 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x, temp_y + 1));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x, temp_y + 1));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                // Only a move or a capture passes the turn, so player 2's block
                                // runs on the next call.
                                turn = (int)GameMasterVar.playerKey.Player2;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point1.Y += 60;
                                choose_piece = 402;

                                // Player 1 is recorded as winner; the win screen's message is
                                // picked from this value.
                                winner = (int)GameMasterVar.playerKey.Player1;

                                this.gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }
                    }
                    else if (pg1.DPad.Up == ButtonState.Released && pg1_keyState.DPad.Up == ButtonState.Pressed || pg1_keyState.ThumbSticks.Left.Y != 1 && pg1.ThumbSticks.Left.Y == 1 || pc1.IsKeyUp(Keys.Up) && pc1_keyState.IsKeyDown(Keys.Up))
                    {
                        // Up: allowed while Y >= 93, that is, from row 1 down; at row 0 (Y = 33)
                        // the press is ignored. The target is row temp_y - 1.
                        if (choose_piece == 402 && cursor_point1.Y >= 93) cursor_point1.Y -= 60;
                        else if (choose_piece == 401 && cursor_point1.Y >= 93)
                        {
                            result = board.game_logic(temp_piece, board.getSquare(temp_x, temp_y - 1), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point1.Y -= 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player2;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y - 1))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point1.Y -= 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x, temp_y - 1));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x, temp_y - 1));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                turn = (int)GameMasterVar.playerKey.Player2;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point1.Y -= 60;
                                choose_piece = 402;

                                winner = (int)GameMasterVar.playerKey.Player1;
                                // As in the other directions, ending the game leaves turn
                                // unchanged and relies on gameEnd alone.
                                this.gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }
                    }
                    else if (pg1.DPad.Left == ButtonState.Released && pg1_keyState.DPad.Left == ButtonState.Pressed || pg1_keyState.ThumbSticks.Left.X != -1 && pg1.ThumbSticks.Left.X == -1 || pc1.IsKeyUp(Keys.Left) && pc1_keyState.IsKeyDown(Keys.Left))
                    {
                        // Left: allowed while X >= 253, that is, from column 1 rightward; at
                        // column 0 (X = 193) the press is ignored. This branch addresses squares
                        // through temp_node's x and y fields.
                        if (choose_piece == 402 && cursor_point1.X >= 253) cursor_point1.X -= 60;
                        else if (choose_piece == 401 && cursor_point1.X >= 253)
                        {
                            result = board.game_logic(temp_piece, board.getSquare(temp_node.x - 1, temp_node.y), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point1.X -= 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player2;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                // The sprite on the square to the left is removed first, then the
                                // mover's sprite takes that square.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x - 1, temp_node.y))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point1.X -= 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_node.x - 1, temp_node.y));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_node.x - 1, temp_node.y));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                turn = (int)GameMasterVar.playerKey.Player2;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point1.X -= 60;
                                choose_piece = 402;

                                winner = (int)GameMasterVar.playerKey.Player1;
                                this.gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }

                    }
                    else if (pg1.Buttons.A == ButtonState.Released && pg1_keyState.Buttons.A == ButtonState.Pressed || pc1.IsKeyUp(Keys.A) && pc1_keyState.IsKeyDown(Keys.A))
                    {

                        // Select: turns the cursor's pixel position into grid indices. For
                        // example, X = 313 and Y = 153 give column (313 - 193) / 60 = 2 and row
                        // (153 - 33) / 60 = 2.
                        temp_x = ((int)cursor_point1.X - 193) / 60;
                        temp_y = ((int)cursor_point1.Y - 33) / 60;
                        temp_node = board.getSquare(temp_x, temp_y);
                        temp_piece = temp_node.getContent();
                        // A selection takes effect only on a non-empty square holding a player 1
                        // piece; otherwise choose_piece keeps its value. Pressing select again
                        // while a piece is selected re-reads the square under the cursor, which
                        // still sits on that piece.
                        if (!temp_node.isEmpty() && temp_piece.player == (int)GameMasterVar.playerKey.Player1)
                        {
                            choose_piece = 401;
                            // Plays the sound whose instance matches the selected piece's content
                            // type. Types outside 9 to 17 play nothing.
                            switch (temp_node.getContentType())
                            {
                                case (9):
                                    alarmIn.Play();
                                    break;
                                case (10):
                                    miceIn.Play();
                                    break;
                                case (11):
                                    catIn.Play();
                                    break;
                                case (12):
                                    dogIn.Play();
                                    break;
                                case (13):
                                    wolfIn.Play();
                                    break;
                                case (14):
                                    pantherIn.Play();
                                    break;
                                case (15):
                                    lionIn.Play();
                                    break;
                                case (16):
                                    tigerIn.Play();
                                    break;
                                case (17):
                                    eleIn.Play();
                                    break;
                            }
                        }

                    }
                    // Saves this frame's states as the baseline for player 1's next release
                    // checks. This runs whether or not any input was handled.
                    pg1_keyState = pg1;
                    pc1_keyState = pc1;
                   

                }
              
                else if (gameEnd != 603 && turn == (int)GameMasterVar.playerKey.Player2)

                {

                    // Player 2's turn: the same structure as player 1's block, but it drives
                    // cursor_point2, accepts only player 2 pieces and passes the turn back to
                    // player 1. It reads the gamepad for PlayerIndex.Two but the same keys, so on
                    // one keyboard the turn decides who the arrow and A keys control.
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed||GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed) this.Exit();
                    // Move the sprite around.

                    GamePadState pg2 = GamePad.GetState(PlayerIndex.Two);
                    KeyboardState pc2 = Keyboard.GetState();

                    // Right for player 2, with the same column-6 bound (X < 553) used for player
                    // 1's cursor.
                    if (pg2.DPad.Right == ButtonState.Released && pg2_keyState.DPad.Right == ButtonState.Pressed || pg2_keyState.ThumbSticks.Left.X != 1 && pg2.ThumbSticks.Left.X == 1 || pc2.IsKeyUp(Keys.Right) && pc2_keyState.IsKeyDown(Keys.Right))
                    {
                        if (choose_piece == 402 && cursor_point2.X < 553) cursor_point2.X += 60;
                        else if (choose_piece == 401 && cursor_point2.X < 553)
                        {
                            // temp_piece and the temp indices here were set by player 2's own
                            // select press, because player 1's block does not run on player 2's
                            // turn.
                            result = board.game_logic(temp_piece, board.getSquare(temp_x + 1, temp_y), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x + 1, temp_y);
                                cursor_point2.X += 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player1;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                // As for player 1, the captured sprite is removed before the
                                // capturing sprite moves onto its square.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x + 1, temp_y))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x + 1, temp_y);
                                cursor_point2.X += 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x + 1, temp_y));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x + 1, temp_y));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();

                                turn = (int)GameMasterVar.playerKey.Player1;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x + 1, temp_y);
                                cursor_point2.X += 60;
                                choose_piece = 402;

                                // Player 2 win: records the winner and ends play without passing
                                // the turn.
                                winner = (int)GameMasterVar.playerKey.Player2;

                                this.gameEnd = 603;

                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                // Refused move: the selection is dropped and player 2 keeps the
                                // turn.
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }

                    }
                    else if (pg2.DPad.Down == ButtonState.Released && pg2_keyState.DPad.Down == ButtonState.Pressed || pg2_keyState.ThumbSticks.Left.Y != -1 && pg2.ThumbSticks.Left.Y == -1 || pc2.IsKeyUp(Keys.Down) && pc2_keyState.IsKeyDown(Keys.Down))
                    {
                        // Down for player 2: allowed while Y < 513, so not from row 8, where this
                        // cursor starts.
                        if (choose_piece == 402 && cursor_point2.Y < 513) cursor_point2.Y += 60;
                        else if (choose_piece == 401 && cursor_point2.Y < 513)
                        {
                            result = board.game_logic(temp_piece, board.getSquare(temp_x, temp_y + 1), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point2.Y += 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player1;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                // Removal first, then the move, so the position lookup finds the
                                // right sprite.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y + 1))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point2.Y += 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x, temp_y + 1));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x, temp_y + 1));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                turn = (int)GameMasterVar.playerKey.Player1;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point2.Y += 60;
                                choose_piece = 402;

                                winner = (int)GameMasterVar.playerKey.Player2;
                                this.gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }
                    }
                    else if (pg2.DPad.Up == ButtonState.Released && pg2_keyState.DPad.Up == ButtonState.Pressed || pg2_keyState.ThumbSticks.Left.Y != 1 && pg2.ThumbSticks.Left.Y == 1 || pc2.IsKeyUp(Keys.Up) && pc2_keyState.IsKeyDown(Keys.Up))
                    {
                        // Up for player 2: allowed from row 1 down (Y >= 93).
                        if (choose_piece == 402 && cursor_point2.Y >= 93) cursor_point2.Y -= 60;
                        else if (choose_piece == 401 && cursor_point2.Y >= 93)
                        {
                            result = board.game_logic(temp_piece, board.getSquare(temp_x, temp_y - 1), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point2.Y -= 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player1;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                // The defender on row temp_y - 1 leaves the list before the
                                // attacker's sprite moves there.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y - 1))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point2.Y -= 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x, temp_y - 1));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x, temp_y - 1));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                turn = (int)GameMasterVar.playerKey.Player1;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y)))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point2.Y -= 60;
                                choose_piece = 402;

                                winner = (int)GameMasterVar.playerKey.Player2;
                                this.gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }
                    }
                    else if (pg2.DPad.Left == ButtonState.Released && pg2_keyState.DPad.Left == ButtonState.Pressed || pg2_keyState.ThumbSticks.Left.X != -1 && pg2.ThumbSticks.Left.X == -1 || pc2.IsKeyUp(Keys.Left) && pc2_keyState.IsKeyDown(Keys.Left))
                    {
                        // Left for player 2: allowed from column 1 rightward (X >= 253), and it
                        // uses temp_node's x and y like player 1's Left branch.
                        if (choose_piece == 402 && cursor_point2.X >= 253) cursor_point2.X -= 60;
                        else if (choose_piece == 401 && cursor_point2.X >= 253)
                        {
                            result = board.game_logic(temp_piece, board.getSquare(temp_node.x - 1, temp_node.y), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point2.X -= 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player1;

                            }

                            else if (result == Board.outcomeCapture)
                            {
                                // Removal first, then the move, as in every capture branch.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x - 1, temp_node.y))));
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point2.X -= 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_node.x - 1, temp_node.y));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_node.x - 1, temp_node.y));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                turn = (int)GameMasterVar.playerKey.Player1;

                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                (_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y)))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point2.X -= 60;
                                choose_piece = 402;

                                winner = (int)GameMasterVar.playerKey.Player2;
                                this.gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                                choose_piece = 402;

                        }

                    }
                    else if (pg2.Buttons.A == ButtonState.Released && pg2_keyState.Buttons.A == ButtonState.Pressed || pc2.IsKeyUp(Keys.A) && pc2_keyState.IsKeyDown(Keys.A))
                    {

                        // Same conversion as for player 1. The starting cursor at (553, 513) gives
                        // column 6, row 8.
                        temp_x = ((int)cursor_point2.X - 193) / 60;
                        temp_y = ((int)cursor_point2.Y - 33) / 60;
                        temp_node = board.getSquare(temp_x, temp_y);
                        temp_piece = temp_node.getContent();
                        // Only a non-empty square holding a player 2 piece can be selected here.
                        if (!temp_node.isEmpty() && temp_piece.player == (int)GameMasterVar.playerKey.Player2)
                        {
                            choose_piece = 401;

                            // Same piece-sound mapping as player 1's selection.
                            switch (temp_node.getContentType())
                            {
                                case (9):
                                    alarmIn.Play();
                                    break;
                                case (10):
                                    miceIn.Play();
                                    break;
                                case (11):
                                    catIn.Play();
                                    break;
                                case (12):
                                    dogIn.Play();
                                    break;
                                case (13):
                                    wolfIn.Play();
                                    break;
                                case (14):
                                    pantherIn.Play();
                                    break;
                                case (15):
                                    lionIn.Play();
                                    break;
                                case (16):
                                    tigerIn.Play();
                                    break;
                                case (17):
                                    eleIn.Play();
                                    break;
                            }
                        }

                    }
                    // Saves player 2's baseline. Player 1's baseline keeps whatever it held at the
                    // end of player 1's last turn.
                    pg2_keyState = pg2;
                    pc2_keyState = pc2;
                }else if(gameEnd==603)
                    {
                    //win screen
                    string winMessage = null;
                    // This block runs on the first HandleInput call after a winning move, since
                    // both player blocks require gameEnd to differ from 603. It builds the message
                    // from winner and passes a background screen and a WinScreen carrying that
                    // message to LoadingScreen.Load.
                    if(winner==(int)GameMasterVar.playerKey.Player1)
                    winMessage = "Player1 is the winner!";
                    else
                    winMessage = "Player2 is the winner!";
                    LoadingScreen.Load(this.ScreenManager, false, null, new BackgroundScreen(), new WinScreen(winMessage));
                    }
            }
        }

        // This method draws this screen.
        public override void Draw(GameTime gameTime)
        {
            // Clears the target to black before each frame is drawn.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Items are drawn in call order, so later ones appear on top: board, cursors, nest and
            // trap markers, piece sprites, then water.
            spriteBatch.Begin();
            spriteBatch.Draw(board_img, board_point, Color.White);
            spriteBatch.Draw(cursor1_img, cursor_point1, Color.White);
            spriteBatch.Draw(cursor2_img, cursor_point2, Color.White);
            // Markers sit on fixed squares relative to the board origin (190, 30). (370, 30) is
            // column 3, row 0, and its traps are columns 2 and 4 of row 0 and column 3 of row 1.
            // The lower set mirrors this on rows 8 and 7.
            spriteBatch.Draw(nest1, new Vector2(370, 30), Color.White);
            spriteBatch.Draw(nest1, new Vector2(370, 510), Color.White);
            spriteBatch.Draw(trap1, new Vector2(310, 30), Color.White);
            spriteBatch.Draw(trap2, new Vector2(370, 90), Color.White);
            spriteBatch.Draw(trap3, new Vector2(430, 30), Color.White);
            spriteBatch.Draw(trap4, new Vector2(310, 510), Color.White);
            spriteBatch.Draw(trap5, new Vector2(370, 450), Color.White);
            spriteBatch.Draw(trap6, new Vector2(430, 510), Color.White);

            // The first Draw moves gameEnd from 601 to 602. Pieces are drawn in both states and
            // skipped once gameEnd is 603.
            if(gameEnd==601)
            {
            // Captured pieces have been taken out of the list, so only live ones are drawn.
            foreach (Sprite p in _listOfSprites)
                if (p.Alive)
                    spriteBatch.Draw(p.SpriteTexture, p.Position, p.DrawColor);
                gameEnd = 602;
            }
            else if(gameEnd==602)
            {
                          foreach (Sprite p in _listOfSprites)
                if (p.Alive)
                    spriteBatch.Draw(p.SpriteTexture, p.Position, p.DrawColor);
   
            }
            // Water is drawn after the pieces. (250, 210) is column 1, row 3 and (430, 210) is
            // column 4, row 3 of the grid.
            spriteBatch.Draw(water_img, new Vector2(250, 210), Color.White);
            spriteBatch.Draw(water_img, new Vector2(430, 210), Color.White);
            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }
    }
}
