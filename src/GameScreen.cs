#region Using Statements
using System;
using Microsoft.Xna.Framework;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// One layer of the game, such as a menu or the board. The ScreenManager updates and draws the
    /// screens it holds and fades each in and out.
    /// </summary>
    abstract class GameScreen
    {
        #region Fields

        /// <summary>
        /// How long the screen takes to appear and to disappear.
        /// </summary>
        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }

        /// <summary>
        /// 0 when the screen is fully shown, 1 when it is fully gone.
        /// </summary>
        public float TransitionPosition { get; protected set; } = 1;

        /// <summary>
        /// 255 when the screen is fully shown, 0 when it is fully gone.
        /// </summary>
        public byte TransitionAlpha
        {
            get { return (byte)(255 - TransitionPosition * 255); }
        }

        public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;

        /// <summary>
        /// A popup, like the pause menu, leaves the screens below it shown.
        /// </summary>
        public bool IsPopup { get; protected set; }

        /// <summary>
        /// Set once the screen has been asked to leave; it is removed when it has faded off.
        /// </summary>
        public bool IsExiting { get; private set; }

        /// <summary>
        /// The player whose input this screen reads; null lets any player's input count.
        /// </summary>
        public PlayerIndex? ControllingPlayer { get; internal set; }

        public ScreenManager ScreenManager { get; internal set; }

        #endregion

        #region Initialization

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Moves the screen's transition on while it is shown, and off while it is covered by
        /// another screen or exiting.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                      bool coveredByOtherScreen)
        {
            if (IsExiting)
            {
                ScreenState = ScreenState.TransitionOff;
                // Once faded off, the screen leaves the manager.
                if (!Fade(gameTime, TransitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                ScreenState = Fade(gameTime, TransitionOffTime, 1) ? ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                ScreenState = Fade(gameTime, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
            }
        }

        /// <summary>
        /// Moves TransitionPosition one frame towards 1 (direction 1) or 0 (direction -1) over the
        /// given time. Returns true while the end has not been reached.
        /// </summary>
        private bool Fade(GameTime gameTime, TimeSpan time, int direction)
        {
            float step = 1;
            if (time > TimeSpan.Zero)
                step = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            TransitionPosition = MathHelper.Clamp(TransitionPosition + step * direction, 0, 1);

            if (direction > 0)
                return TransitionPosition < 1;
            else
                return TransitionPosition > 0;
        }

        /// <summary>
        /// Handles input; only the top-most active screen gets it.
        /// </summary>
        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Leaves the screen after its transition off.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                IsExiting = true;
        }

        /// <summary>
        /// Closes the game.
        /// </summary>
        public void Exit()
        {
            ScreenManager.Game.Exit();
        }

        #endregion
    }
}
