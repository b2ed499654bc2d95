/*
 * Fills a caller-supplied dictionary with a fixed table mapping bone indices 1 through 23 to bone
 * name strings.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RalvaNo
{
    public class SyritorToolkit
    {
        /// <summary>
        /// The dictionary must be non-null and hold none of keys 1 to 23, since Add throws on a
        /// duplicate key, so a second call on the same map fails. Index 0 gets no entry.
        /// </summary>
        public static void fillBoneNameMap(ref Dictionary<uint,string> mapBoneIndex)
        {
           mapBoneIndex.Add(1,"Spine");
           mapBoneIndex.Add(2,"Spine3");
           mapBoneIndex.Add(3,"Head");
           mapBoneIndex.Add(4,"LeftShoulder");
           mapBoneIndex.Add(5,"LeftArm");
           mapBoneIndex.Add(6,"LeftForeArm");
           mapBoneIndex.Add(7,"LeftHand");
           mapBoneIndex.Add(8,"RightShoulder");
           mapBoneIndex.Add(9,"RightArm");
           mapBoneIndex.Add(10,"RightForeArm");
           mapBoneIndex.Add(11,"RightHand");
           mapBoneIndex.Add(12,"LeftUpLeg");
           mapBoneIndex.Add(13,"LeftLeg");
           mapBoneIndex.Add(14,"LeftFoot");
           mapBoneIndex.Add(15,"RightUpLeg");
           mapBoneIndex.Add(16,"RightLeg");
           mapBoneIndex.Add(17,"RightFoot");
           // Spine1, Spine2 and Spine4 come after the limbs, so index order does not follow the
           // spine chain.
           mapBoneIndex.Add(18,"Spine1");
           mapBoneIndex.Add(19,"Spine2");
           mapBoneIndex.Add(20,"Spine4");
           mapBoneIndex.Add(21,"Neck");
           mapBoneIndex.Add(22,"LeftToeBase");
           mapBoneIndex.Add(23,"RightToeBase");
        }
    }
}
