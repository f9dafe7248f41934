/*
 * Runs a board game on a grid of 7 columns and 9 rows, with the human as Player1 and an AI as
 * Player2. LoadContent builds the sounds, textures, the AI and one sprite per piece, and the AI
 * shares the screen's Board. HandleInput drives a cursor, lets the human select a piece and step
 * it one square, and asks Board.game_logic for the outcome. It then mirrors that outcome on a
 * sprite list whose sprites are found by pixel position. On Player2's turn the same method asks
 * the AI for a move and applies it the same way. Draw renders the board, markers and sprites, and
 * a finished game hands off to a win screen.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Xna_codecamp_v2;
using System.Collections.Generic;
using Xna_codecamp_v2.Objects;

#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    internal class GameplayScreen : GameScreen
    {
        #region Fields
        /// <summary>
        /// Created on the first LoadContent and reused after that; every asset is loaded through it
        /// so UnloadContent can release them together.
        /// </summary>
        ContentManager content;
        SpriteFont gameFont;

        SoundEffect fight, punch, slap, alarm, mice, cat, dog, wolf, panther, lion, tiger, ele;
        /// <summary>
        /// Playable instances made once in LoadContent. A capture plays fightInstance,
        /// punchInstance and slapInstance together, and selecting a piece plays one of the others,
        /// chosen by the square's content type.
        /// </summary>
        SoundEffectInstance fightInstance, punchInstance, slapInstance, alarmIn, miceIn, catIn, dogIn, wolfIn, pantherIn, lionIn, tigerIn, eleIn;
        Song background;

        /// <summary>
        /// Pixel origin of the board image. The cursor sits 3 pixels right of and below it, so
        /// cursor square (col, row) is at (193 + 60*col, 33 + 60*row), and HandleInput inverts this
        /// to find the selected square.
        /// </summary>
        Vector2 board_point = new Vector2(190, 30);
        Vector2 cursor_point = new Vector2(193, 33);

        

        /// <summary>
        /// Input from the previous handled call, used for edge detection: a d-pad button or key
        /// acts when it is up now but was down last time, so holding it moves only once. Both
        /// fields are refreshed only in Player1's branch of HandleInput.
        /// </summary>
        GamePadState previous_keyState = GamePad.GetState(PlayerIndex.One);
        KeyboardState pc_keyState = Keyboard.GetState();

        /// <summary>
        /// The single Board this screen plays on; the AI built in LoadContent is handed this same
        /// object, so both sides see every change game_logic makes.
        /// </summary>
        Board board = new Board();
        Texture2D board_img;
        Texture2D cursor_img, water_img;
        /// <summary>
        /// Six handles to the same "trap" asset; Draw places three of them at each end of the
        /// board.
        /// </summary>
        Texture2D trap1, trap2, trap3, trap4, trap5, trap6;
        Texture2D nest1, nest2;
            

        /// <summary>
        /// Every piece sprite on the board. Sprites are not linked to squares: one is found by
        /// comparing its Position with Board.getCoordi for a square. Positions must therefore stay
        /// exactly equal to getCoordi values, or Find returns null and the following Position
        /// assignment throws.
        /// </summary>
        private List<Sprite> _listOfSprites = new List<Sprite>();


        /// <summary>
        /// Selection mode. 402 means direction input moves the cursor; 401 means a Player1 piece is
        /// selected and the next direction input tries to move it one square.
        /// </summary>
        int choose_piece = 402;
        /// <summary>
        /// Game phase shared by HandleInput and Draw: 601 before the first draw, 602 after it, and
        /// 603 once someone has won.
        /// </summary>
        int gameEnd = 601;
        /// <summary>
        /// Whose move HandleInput processes next. A completed player move hands it to Player2, and
        /// the AI's move hands it back.
        /// </summary>
        int turn = (int)GameMasterVar.playerKey.Player1;
        /// <summary>
        /// Scratch state for the move in progress. For the player, temp_x, temp_y and temp_node are
        /// the selected square read from the cursor on an A press. For the AI, temp_x and temp_y
        /// are the source and temp_node is the destination, so the player must press A again before
        /// moving.
        /// </summary>
        Node temp_node;
        GamePiece temp_piece;
        int temp_x;
        int temp_y;
        /// <summary>
        /// result holds the last value from Board.game_logic. winner is set to whichever side's
        /// move returned the winner outcome and is read when the win message is built.
        /// </summary>
        int result;
        int winner;
        /// <summary>
        /// Plays Player2; it is asked for exactly one move per HandleInput call on its turn.
        /// </summary>
        AI inhuman;

        /// <summary>
        /// Named handles to the piece sprites. All of them are also in _listOfSprites, which is
        /// what Draw and the move code actually use.
        /// </summary>
        Sprite cat_1;
        Sprite cat_2;
        Sprite dog_1;
        Sprite dog_2;
        Sprite wolf_1;
        Sprite wolf_2;
        Sprite tiger_1;
        Sprite tiger_2;
        Sprite lion_1;
        Sprite lion_2;
        Sprite elephant_1;
        Sprite elephant_2;
        Sprite rat_1;
        Sprite rat_2;
        Sprite leopard_1;
        Sprite leopard_2;


        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {
            // Fades in over 1.5 seconds and out over 0.5; Draw darkens the frame while
            // TransitionPosition is above zero.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Built before any asset loads, around this screen's Board, so it always reads the
            // current position.
            inhuman = new AI(board, (int)GameMasterVar.playerKey.Player2);

            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            gameFont = content.Load<SpriteFont>("gamefont");

            mice = content.Load<SoundEffect>("sound\\mice");
            cat = content.Load<SoundEffect>("sound\\cat");
            dog = content.Load<SoundEffect>("sound\\dog");
            wolf = content.Load<SoundEffect>("sound\\wolf");
            panther = content.Load<SoundEffect>("sound\\panther");
            lion = content.Load<SoundEffect>("sound\\lion");
            tiger = content.Load<SoundEffect>("sound\\tiger");
            ele = content.Load<SoundEffect>("sound\\elephant");

            // Each sound gets one instance here, and every later play goes through that same
            // instance.
            miceIn = mice.CreateInstance();
            catIn = cat.CreateInstance();
            dogIn = dog.CreateInstance();
            wolfIn = wolf.CreateInstance();
            pantherIn = panther.CreateInstance();
            lionIn = lion.CreateInstance();
            tigerIn = tiger.CreateInstance();
            eleIn = ele.CreateInstance();

            alarm = content.Load<SoundEffect>("sound\\44737_1082_1383");
            alarmIn = alarm.CreateInstance();

            fight = content.Load<SoundEffect>("sound\\02zd428");
            fightInstance = fight.CreateInstance();

            punch = content.Load<SoundEffect>("sound\\PUNCH");
            punchInstance = punch.CreateInstance();

            slap = content.Load<SoundEffect>("sound\\slap");
            slapInstance = slap.CreateInstance();


            background = content.Load<Song>("sound\\zuma");

            // The background song starts at three-quarter volume as soon as the screen loads and
            // runs until UnloadContent stops it.
            MediaPlayer.Volume = 0.75f;
            MediaPlayer.Play(background);
            

            board_img = content.Load<Texture2D>("board_2");
            cursor_img = content.Load<Texture2D>("cursor_1");
            water_img = content.Load<Texture2D>("water");

            trap1 = content.Load<Texture2D>("trap");
            trap2 = content.Load<Texture2D>("trap");
            trap3 = content.Load<Texture2D>("trap");
            trap4 = content.Load<Texture2D>("trap");
            trap5 = content.Load<Texture2D>("trap");
            trap6 = content.Load<Texture2D>("trap");
            nest1 = content.Load<Texture2D>("nest");
            nest2 = content.Load<Texture2D>("nest");


            // Player1's eight pieces start on rows 0 to 2 and Player2's on rows 6 to 8. Each
            // Player2 piece sits at the point mirror (6 - x, 8 - y) of its Player1 counterpart:
            // cat (5,1) faces cat (1,7), and lion (0,0) faces lion (6,8).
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

            // Player2's set, mirrored from the block above.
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


            // once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.
            ScreenManager.Game.ResetElapsedTime();
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // The song is stopped first, so it does not play on under later screens. Unloading the
            // manager releases every texture, sound and song loaded through it.
            MediaPlayer.Stop();
            content.Unload();
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the state of the game.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // No game logic runs per frame here; moves happen only in HandleInput, so play
            // advances only while this screen receives input.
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

            // ControllingPlayer must have a value. These states feed only the pause check below;
            // the move code reads PlayerIndex.One and the keyboard directly.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            // Pausing pushes the pause menu and skips all move handling for this call.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
            else
            {
                //Player 1
                //if game is not over
                if(gameEnd != 603 && turn == (int)GameMasterVar.playerKey.Player1)
                {
                    //Exit game
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        Exit();
                    // Polled directly here and stored at the end of this branch as the previous
                    // state for the next call.
                    GamePadState gamepad = GamePad.GetState(PlayerIndex.One);
                    // Each direction fires on a release edge of the d-pad button or arrow key, or
                    // on the call where the left thumbstick first reaches full deflection. Only
                    // one of right, down, up, left or A is handled per call, in that order. A
                    // cursor X below 553 allows a step right, because 193 + 6*60 = 553 is column
                    // 6, the last.
                    KeyboardState key = Keyboard.GetState();
                    // Moves piece rightwards or ...
                    if ((gamepad.DPad.Right == ButtonState.Released
                                    && previous_keyState.DPad.Right == ButtonState.Pressed)
                                || (previous_keyState.ThumbSticks.Left.X != 1.0f
                                    && gamepad.ThumbSticks.Left.X == 1.0f)
                                || ((key.IsKeyUp(Keys.Right) && pc_keyState.IsKeyDown(Keys.Right))))
                    {
                        //if moving cursor
                        if (choose_piece == 402 && cursor_point.X < 553)
                        {
                            //move right
                            cursor_point.X = cursor_point.X + 60;
                        }
                        else if (choose_piece == 401 && cursor_point.X < 553)
                        {
                            //board must return which action

                            result = board.game_logic(temp_piece, board.getSquare(temp_x + 1, temp_y), temp_x, temp_y);
                            
                            // game_logic has already been given the piece, the target square and
                            // the source coordinates. The branches below only bring the sprites,
                            // cursor and turn into line with its result.
                            if (result == Board.outcomeMove)
                            {
                                // A plain move slides the sprite on the selected square one column
                                // right. The cursor follows so it stays on the piece.
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y))).Position = board.getCoordi(temp_node.x + 1, temp_y);
                                //move right
                                cursor_point.X = cursor_point.X + 60;
                                choose_piece = 402;
                                // Player2's move runs on the next HandleInput call.
                                turn = (int)GameMasterVar.playerKey.Player2;
                            }
                            else if (result == Board.outcomeCapture)
                            {
                                // The captured sprite is taken out of the list before the attacker
                                // is moved, so that Find, which returns the first match in list
                                // order, only ever sees the live sprite on a square.
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x + 1, temp_y))));
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x + 1, temp_y);
                                cursor_point.X = cursor_point.X + 60;
                                choose_piece = 402;
                                // Capture effects play at the captured square: explosion and smoke
                                // particles plus three sounds at once.
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x + 1, temp_y));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x + 1, temp_y));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                turn = (int)GameMasterVar.playerKey.Player2;
                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {

                                // A winning move updates the sprite but not turn. gameEnd 603
                                // sends the next HandleInput call to the win branch.
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x + 1, temp_y);
                                cursor_point.X = cursor_point.X + 60;
                                choose_piece = 402;
                                winner = (int)GameMasterVar.playerKey.Player1;
                                gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                // A refused move drops the selection but leaves the cursor on the
                                // piece and the turn with Player1, so the player can choose again.
                                choose_piece = 402;
                            }
                            else
                            {
                                // Any other result is treated like a refused move.
                                choose_piece = 402;
                            }
                        }
                    }
                    //move down or
                    else if ((gamepad.DPad.Down == ButtonState.Released && previous_keyState.DPad.Down == ButtonState.Pressed) || (previous_keyState.ThumbSticks.Left.Y != -1.0f && gamepad.ThumbSticks.Left.Y == -1.0f) || ((key.IsKeyUp(Keys.Down) && pc_keyState.IsKeyDown(Keys.Down))))
                    {
                        // A Y below 513 allows a step down, because 33 + 8*60 = 513 is row 8. At
                        // an edge neither branch runs, so a selected piece stays selected.
                        if (choose_piece == 402 && cursor_point.Y < 513)
                        {
                            cursor_point.Y = cursor_point.Y + 60;
                        }
                        else if (choose_piece == 401 && cursor_point.Y < 513)
                        {
                            // Down targets row + 1, with the same outcome handling as the
                            // right-hand case.
                            result = board.game_logic(temp_piece, board.getSquare(temp_x, temp_y + 1), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point.Y = cursor_point.Y + 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player2;
                            }
                            else if (result == Board.outcomeCapture)
                            {
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y + 1))));
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point.Y = cursor_point.Y + 60;
                                choose_piece = 402;
                                ScreenManager.game.explosion.AddParticles(board.getCoordi(temp_x, temp_y + 1));
                                ScreenManager.game.smoke.AddParticles(board.getCoordi(temp_x, temp_y + 1));
                                fightInstance.Play();
                                punchInstance.Play();
                                slapInstance.Play();
                                turn = (int)GameMasterVar.playerKey.Player2;
                            }
                            else if (result == (int)GameMasterVar.outcome.winner)
                            {
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x, temp_y + 1);
                                cursor_point.Y = cursor_point.Y + 60;
                                choose_piece = 402;
                                winner = (int)GameMasterVar.playerKey.Player1;
                                gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                            {
                                choose_piece = 402;
                            }
                        }

                    }
                    else if ((gamepad.DPad.Up == ButtonState.Released && previous_keyState.DPad.Up == ButtonState.Pressed) || (previous_keyState.ThumbSticks.Left.Y != 1.0f && gamepad.ThumbSticks.Left.Y == 1.0f) || ((key.IsKeyUp(Keys.Up) && pc_keyState.IsKeyDown(Keys.Up))))
                    {
                        // A Y of at least 93 (row 1 or lower) allows a step up, so the cursor
                        // stops at row 0 (Y 33).
                        if (choose_piece == 402 && cursor_point.Y >= 93)
                        {
                            cursor_point.Y = cursor_point.Y - 60;
                        }
                        else if (choose_piece == 401 && cursor_point.Y >= 93)
                        {
                            // Up targets row - 1.
                            result = board.game_logic(temp_piece, board.getSquare(temp_x, temp_y - 1), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point.Y = cursor_point.Y - 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player2;
                            }
                            else if (result == Board.outcomeCapture)
                            {
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y - 1))));
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point.Y = cursor_point.Y - 60;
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
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(temp_x, temp_y - 1);
                                cursor_point.Y = cursor_point.Y - 60;
                                choose_piece = 402;
                                winner = (int)GameMasterVar.playerKey.Player1;
                                gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                            {
                                choose_piece = 402;
                            }
                        }
                    }
                    else if ((gamepad.DPad.Left == ButtonState.Released && previous_keyState.DPad.Left == ButtonState.Pressed) || (previous_keyState.ThumbSticks.Left.X != -1.0f && gamepad.ThumbSticks.Left.X == -1.0f) || ((key.IsKeyUp(Keys.Left) && pc_keyState.IsKeyDown(Keys.Left))))
                    {
                        // An X of at least 253 (column 1 or further right) allows a step left.
                        if (choose_piece == 402 && cursor_point.X >= 253)
                        {
                            cursor_point.X = cursor_point.X - 60;
                        }
                        else if (choose_piece == 401 && cursor_point.X >= 253)
                        {
                            // This case reads the source column and row from temp_node rather than
                            // temp_x and temp_y, both for the target square and for the sprite
                            // lookups.
                            result = board.game_logic(temp_piece, board.getSquare(temp_node.x - 1, temp_node.y), temp_x, temp_y);
                            if (result == Board.outcomeMove)
                            {
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point.X = cursor_point.X - 60;
                                choose_piece = 402;
                                turn = (int)GameMasterVar.playerKey.Player2;
                            }
                            else if (result == Board.outcomeCapture)
                            {
                                _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x - 1, temp_node.y))));
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point.X = cursor_point.X - 60;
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
                                _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_node.x, temp_node.y))).Position = board.getCoordi(temp_node.x - 1, temp_node.y);
                                cursor_point.X = cursor_point.X - 60;
                                choose_piece = 402;
                                winner = (int)GameMasterVar.playerKey.Player1;
                                gameEnd = 603;
                            }
                            else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                            {
                                choose_piece = 402;
                            }
                            else
                            {
                                choose_piece = 402;
                            }
                        }
                    }
                    else if (((gamepad.Buttons.A == ButtonState.Released && previous_keyState.Buttons.A == ButtonState.Pressed) || key.IsKeyUp(Keys.A) && pc_keyState.IsKeyDown(Keys.A)))
                    {
                        // The A press maps the cursor back to grid coordinates. For example,
                        // cursor (313, 93) gives ((313 - 193) / 60, (93 - 33) / 60) = (2, 1).
                        temp_x = ((int)cursor_point.X - 193) / 60;
                        temp_y = ((int)cursor_point.Y - 33) / 60;
                        temp_node = board.getSquare(temp_x, temp_y);
                        temp_piece = temp_node.getContent();
                        // The temp fields above are overwritten on every A press, but selection
                        // mode is entered only for a non-empty square holding a Player1 piece.
                        if (!temp_node.isEmpty() && temp_piece.player == (int)GameMasterVar.playerKey.Player1)
                        {
                            choose_piece = 401;

                            // The square's content type picks the selection sound: 9 plays the
                            // alarm and 10 to 17 play the animal sounds; any other type plays
                            // nothing.
                            switch (temp_node.getContentType())
                            {
                                case 9:
                                    alarmIn.Play();
                                    break;
                                case 10:
                                    miceIn.Play();
                                    break;
                                case 11:
                                    catIn.Play();
                                    break;
                                case 12:
                                    dogIn.Play();
                                    break;
                                case 13:
                                    wolfIn.Play();
                                    break;
                                case 14:
                                    pantherIn.Play();
                                    break;
                                case 15:
                                    lionIn.Play();
                                    break;
                                case 16:
                                    tigerIn.Play();
                                    break;
                                case 17:
                                    eleIn.Play();
                                    break;
                                default:
                                    break;
                            }
                            
                            


                        }
                    }
                    // Saved only here, so edges are measured against the last call in which
                    // Player1's branch ran.
                    previous_keyState = gamepad;
                    pc_keyState = key;
                }
                else if (gameEnd != 603 && turn == (int)GameMasterVar.playerKey.Player2)
                { //enemy
                    // The AI's array is read as source column and row in [0] and [1] and
                    // destination column and row in [2] and [3]. Null means a pass. The move is
                    // applied within this same call.
                    int[] aiMove = inhuman.crushPunyHuman();
                    // Null is the opponent passing: the turn goes back to the player.
                    if (aiMove == null)
                    {
                        turn = (int)GameMasterVar.playerKey.Player1;
                        return;
                    }
                    temp_x = aiMove[0];
                    temp_y = aiMove[1];

                    // The moving piece is read from the source square before game_logic changes
                    // the board.
                    temp_piece = board.getSquare(temp_x, temp_y).getContent();
                    temp_node = board.getSquare(aiMove[2], aiMove[3]);
                    result = board.game_logic(temp_piece, temp_node, temp_x, temp_y);
                    if (result == Board.outcomeMove)
                    {
                        // The sprite is found by the source square's pixel position and moved to
                        // the destination, as for the player.
                        _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(aiMove[2], aiMove[3]);

                        turn = (int)GameMasterVar.playerKey.Player1;
                    }
                    else if (result == Board.outcomeCapture)
                    {
                        // As on the player's side, the defender is taken out of the list before
                        // the attacker's sprite moves onto its square.
                        _listOfSprites.Remove(_listOfSprites.Find(p => p.Position.Equals(board.getCoordi(aiMove[2], aiMove[3]))));
                        _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(aiMove[2], aiMove[3]);
                        ScreenManager.game.explosion.AddParticles(board.getCoordi(aiMove[2], aiMove[3]));
                        ScreenManager.game.smoke.AddParticles(board.getCoordi(aiMove[2], aiMove[3]));
                        fightInstance.Play();
                        punchInstance.Play();
                        slapInstance.Play();
                        turn = (int)GameMasterVar.playerKey.Player1;
                    }
                    else if (result == (int)GameMasterVar.outcome.winner)
                    {
                        // An AI win leaves turn with Player2 and sets gameEnd, so the next call
                        // builds the win screen.
                        _listOfSprites.Find(p => p.Position.Equals(board.getCoordi(temp_x, temp_y))).Position = board.getCoordi(aiMove[2], aiMove[3]);
                        winner = (int)GameMasterVar.playerKey.Player2;
                        gameEnd = 603;
                    }
                    else if (result == (int)GameMasterVar.outcome.gameplayMoveNotDone)
                    {
                        // A refused AI move forfeits its turn rather than asking the AI again.
                        turn = (int)GameMasterVar.playerKey.Player1;
                    }
                    else
                    {
                        turn = (int)GameMasterVar.playerKey.Player1;
                    }
                }
                else if (gameEnd == 603)
                {
                    // winner picks the message, which is handed to a loading screen together with
                    // a background screen.
                    string winMessage = null;
                    if (winner == (int)GameMasterVar.playerKey.Player1)
                        winMessage = "Player1 is the winner!";
                    else
                        winMessage = "Player2 is the winner!";
                    LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new WinScreen(winMessage));
                }//end if gameEnd
            }

        }


        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Only the colour target is cleared, to black.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Layer order is board, cursor, nest and trap markers, piece sprites, then water, so
            // the water images are drawn over anything beneath them.
            spriteBatch.Begin();


            spriteBatch.Draw(board_img, board_point, Color.White);
            spriteBatch.Draw(cursor_img, cursor_point, Color.White);
            
            //draw nest
            spriteBatch.Draw(nest1, new Vector2(370, 30), Color.White);
            // Nests sit at column 3 of rows 0 and 8, measured from board_point: (370 - 190) / 60 =
            // 3 and (510 - 30) / 60 = 8.
            spriteBatch.Draw(nest1, new Vector2(370, 510), Color.White);

            //draw trap
            spriteBatch.Draw(trap1, new Vector2(310, 30), Color.White);
            // Traps flank each nest: columns 2 and 4 of the end row, and column 3 of the next row
            // in.
            spriteBatch.Draw(trap2, new Vector2(370, 90), Color.White);
            spriteBatch.Draw(trap3, new Vector2(430, 30), Color.White);

            spriteBatch.Draw(trap4, new Vector2(310, 510), Color.White);
            spriteBatch.Draw(trap5, new Vector2(370, 450), Color.White);
            spriteBatch.Draw(trap6, new Vector2(430, 510), Color.White);

            
            // Sprites are drawn only in phases 601 and 602; once gameEnd is 603 the board is drawn
            // without pieces.
            if (gameEnd == 601)
            {
                foreach (Sprite p in _listOfSprites)
                {
                    // Captured sprites have been taken out of the list, so only live ones are drawn.
                    if (p.Alive)
                        spriteBatch.Draw(p.SpriteTexture, p.Position, p.DrawColor);
                }
                // The first draw moves the phase from 601 to 602. HandleInput checks only for 603,
                // so both earlier phases count as the game running.
                gameEnd = 602;
            }
            else if(gameEnd == 602)
            {
                foreach (Sprite p in _listOfSprites)
                {
                    if (p.Alive)
                        spriteBatch.Draw(p.SpriteTexture, p.Position, p.DrawColor);
                }
            }

            // Water images sit at columns 1 and 4 of row 3, measured from board_point.
            spriteBatch.Draw(water_img, new Vector2(250, 210), Color.White);
            spriteBatch.Draw(water_img, new Vector2(430, 210), Color.White);



            spriteBatch.End();
            
            // During a transition the finished frame is darkened using the screen's transition
            // alpha.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }


        #endregion
    }
}
