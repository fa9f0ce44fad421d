/*
 * A collection view for skin items that adds nothing to its base.
 */
using UnityEngine;

public class SkinCollectionView : CollectionView<SkinItem>
{

}
