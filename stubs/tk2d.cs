// Stand-in for 2D Toolkit (tk2d): a sprite keeps the name of the sprite it shows, an animator
// plays a clip for its length and then reports it completed, buttons and UI items are plain behaviours.
using System;
using UnityEngine;

namespace tk2dRuntime.TileMap
{
    public class Layer { }
}

public class tk2dSpriteCollectionData { }

public class tk2dSpriteDefinition
{
    public string name = "";
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection { get; set; }

    public Color color { get; set; } = new Color(1, 1, 1, 1);

    public int SortingOrder { get; set; }

    public tk2dSpriteDefinition CurrentSprite { get; private set; } = new tk2dSpriteDefinition();

    public bool SetSprite(string name)
    {
        CurrentSprite = new tk2dSpriteDefinition { name = name };
        return true;
    }
}

public class tk2dSpriteAnimationClip
{
    public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>How long a clip plays, in seconds (the clips' frames are not here); a host may set it.</summary>
    public float ClipLength = 1f;
    float left;

    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

    public tk2dSpriteAnimationClip CurrentClip { get; private set; }

    public bool Playing { get; private set; }

    public void Play() { Play(CurrentClip != null ? CurrentClip.name : "default"); }

    public void Play(string name)
    {
        CurrentClip = new tk2dSpriteAnimationClip { name = name };
        Playing = true;
        left = ClipLength;
    }

    public void Stop() { Playing = false; }

    void Update()
    {
        if (!Playing) return;
        left -= World.deltaTime;
        if (left > 0) return;
        Playing = false;
        if (AnimationCompleted != null) AnimationCompleted(this, CurrentClip);
    }
}

public class tk2dButton : MonoBehaviour { }

public class tk2dUIItem : MonoBehaviour { }

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float ContentLength { get; set; }
}
