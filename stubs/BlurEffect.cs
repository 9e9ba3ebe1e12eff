// Stand-in for the engine's BlurEffect image effect on "Main Camera", which ScoreSystem's pause turns
// on and off by name: a Behaviour and nothing more.
public class BlurEffect : UnityEngine.Behaviour { }
