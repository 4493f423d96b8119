/*
 * Each frame turns the object about z toward the player, fetching the player's Transform from
 * GameController until it gets one.
 */
using UnityEngine;

public class DummyCouch : MonoBehaviour
{
    private Transform player;

    void Update()
    {
        if (player == null)
        {
            player = GameController.GetInstance().GetPlayer().transform;
        }
        RotateToPlayer();
    }

    void RotateToPlayer()
    {
        if (!player)
        {
            return;
        }

        // Adding 90 degrees aims the local down axis at the player.
        float rotZ = Mathf.Atan2(player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x) * Mathf.Rad2Deg + 90;
        transform.eulerAngles = new Vector3(0.0f, 0.0f, rotZ);
    }
}
