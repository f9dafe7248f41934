/*
 * Names the four states a screen moves through: transitioning on, active, transitioning off and
 * hidden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xna_codecamp_v2.Objects;

namespace Xna_codecamp_v2
{
    //Enumerator for Screen State of transition
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }
    
}
