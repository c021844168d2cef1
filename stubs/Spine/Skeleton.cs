// Stand-in for spine-csharp: Skeleton and Bone (bones are posed but nothing is drawn).
using System;

namespace Spine
{
    /// <summary>One posed instance of a SkeletonData.</summary>
    public class Skeleton
    {
        public Skeleton(SkeletonData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            Data = data;
            foreach (BoneData b in data.Bones) Bones.Add(new Bone(b));
        }

        public SkeletonData Data { get; }
        public ExposedList<Bone> Bones { get; } = new ExposedList<Bone>();

        /// <summary>Puts every bone back to its setup pose.</summary>
        public void SetToSetupPose()
        {
            foreach (Bone b in Bones) b.SetToSetupPose();
        }

        /// <returns>The bone with that name, or null.</returns>
        public Bone FindBone(string boneName)
        {
            if (boneName == null) throw new ArgumentNullException("boneName");
            foreach (Bone b in Bones)
            {
                if (b.data.Name == boneName) return b;
            }
            BoneData data = Data.FindBone(boneName);
            if (data == null) return null;
            // the data made this bone after the skeleton was built (a placeholder's data)
            Bone made = new Bone(data);
            Bones.Add(made);
            return made;
        }

        public override string ToString() { return Data.ToString(); }
    }

    /// <summary>A bone of a skeleton. Bones here have no parents and no rotation, so world scale is the bone's own.</summary>
    public class Bone
    {
        /// <summary>Read as a field by the project (internal in spine-csharp).</summary>
        public BoneData data;

        public Bone(BoneData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
            SetToSetupPose();
        }

        public BoneData Data { get { return data; } }
        public float X { get; set; }
        public float Y { get; set; }
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }
        public float WorldScaleX { get { return Math.Abs(ScaleX); } }
        public float WorldScaleY { get { return Math.Abs(ScaleY); } }

        public void SetToSetupPose()
        {
            X = data.X;
            Y = data.Y;
            ScaleX = data.ScaleX;
            ScaleY = data.ScaleY;
        }

        public override string ToString() { return data.Name; }
    }
}
