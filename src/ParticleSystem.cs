#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Xna_codecamp_v2
{
    /// <summary>
    /// Bursts of particles that fly out from a square, fade and are gone within about a second.
    /// The game sets up one for the explosion and one for the smoke of a capture.
    /// </summary>
    class ParticleSystem : DrawableGameComponent
    {
        #region Fields

        //One particle of a burst
        class Particle
        {
            public Vector2 Position;
            public Vector2 Velocity;
            public float Age;
            public float Lifetime;
        }

        string textureName;
        int particlesPerBurst;
        //Fastest speed of a particle, in pixels a second
        float speed;
        float scale;

        List<Particle> particles = new List<Particle>();
        Random random = new Random();
        Texture2D texture;
        SpriteBatch spriteBatch;

        #endregion

        #region Initialization

        public ParticleSystem(Game game, string textureName, int particlesPerBurst, float speed, float scale)
            : base(game)
        {
            this.textureName = textureName;
            this.particlesPerBurst = particlesPerBurst;
            this.speed = speed;
            this.scale = scale;
        }

        protected override void LoadContent()
        {
            texture = Game.Content.Load<Texture2D>(textureName);
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts a burst on the square whose piece is drawn at where (the piece's top-left corner).
        /// </summary>
        public void AddParticles(Vector2 where)
        {
            // Pieces are 54 pixels wide, so the burst starts from the piece's centre.
            Vector2 centre = where + new Vector2(27, 27);

            for (int i = 0; i < particlesPerBurst; i++)
            {
                double angle = random.NextDouble() * MathHelper.TwoPi;
                float particleSpeed = speed * (0.3f + 0.7f * (float)random.NextDouble());

                Particle particle = new Particle();
                particle.Position = centre;
                particle.Velocity = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * particleSpeed;
                particle.Lifetime = 0.5f + 0.5f * (float)random.NextDouble();
                particles.Add(particle);
            }
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            foreach (Particle particle in particles)
            {
                particle.Age += elapsed;
                particle.Position += particle.Velocity * elapsed;
            }

            particles.RemoveAll(particle => particle.Age >= particle.Lifetime);
        }

        public override void Draw(GameTime gameTime)
        {
            Vector2 origin = new Vector2(texture.Width, texture.Height) / 2;

            spriteBatch.Begin();

            // Each particle fades out over its life.
            foreach (Particle particle in particles)
            {
                float alpha = 1 - particle.Age / particle.Lifetime;
                spriteBatch.Draw(texture, particle.Position, null, Color.White * alpha, 0, origin, scale, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
