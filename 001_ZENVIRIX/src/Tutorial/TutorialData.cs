using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Holds cache data for the local player, the enemy and the room.
    /// </summary>
    public class TutorialData : MonoBehaviour
    {
        // 내 컴퓨터 캐시데이터
        public UserCache Me;

        // 적 컴퓨터 캐시데이터
        public UserCache Enemy;

        // 룸 컴퓨터 캐시데이터
        public ClientRoomCache Room;

    }
}
