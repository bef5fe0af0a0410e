/*
 * Holds eleven float values for the hero UI. Each value is a public field and also has a set/get
 * pair that only assigns or returns it, with no checks, conversion or clamping.
 */
using UnityEngine;

namespace Transplantation
{
    public class HeroUiValueInfo
    {
        /// <summary>
        /// Every field starts at 0 because the constructor sets nothing, so callers must set each
        /// value they read.
        /// </summary>
        public float xueLiang;
        public float gongJi;
        public float gongJiTiSheng;
        public float xueLiangTiSheng;
        public float baoJiLv;
        public float jianMianShangHai;
        public float gongSuTiSheng;
        public float nuQiHuiFuTiSheng;
        public float duoBiHuiFuTiSheng;
        public float jiNengHuiFuTiSheng;
        public float huoDeJinBiJiaCheng;

        /// <summary>
        /// Empty constructor: an instance is a blank record until its setters or fields are
        /// written.
        /// </summary>
        public HeroUiValueInfo() 
        {

        }

        /// <summary>
        /// Every set/get pair below has this shape. Because the fields are public, a direct write
        /// and a setter call change the same storage, and a getter returns whichever came last.
        /// </summary>
        public void setXueLiang(float valueP)
        {
            this.xueLiang = valueP;
        }

        public float getXueLiang()
        {
            return xueLiang;
        }

        public void setGongJi(float valueP)
        {
            this.gongJi = valueP;
        }

        public float getGongJi()
        {
            return gongJi;
        }

        public void setGongJiTiSheng(float valueP)
        {
            this.gongJiTiSheng = valueP;
        }

        public float getGongJiTiSheng()
        {
            return gongJiTiSheng;
        }

        public void setXueLiangTiSheng(float valueP)
        {
            this.xueLiangTiSheng = valueP;
        }

        public float getXueLiangTiSheng()
        {
            return xueLiangTiSheng;
        }

        public void setBaoJiLv(float valueP)
        {
            this.baoJiLv = valueP;
        }

        public float getBaoJiLv()
        {
            return baoJiLv;
        }

        public void setJianMianShangHai(float valueP)
        {
            this.jianMianShangHai = valueP;
        }

        public float getJianMianShangHai()
        {
            return jianMianShangHai;
        }

        public void setGongSuTiSheng(float valueP)
        {
            this.gongSuTiSheng = valueP;
        }

        public float getGongSuTiSheng()
        {
            return gongSuTiSheng;
        }

        public void setNuQiHuiFuTiSheng(float valueP)
        {
            this.nuQiHuiFuTiSheng = valueP;
        }

        public float getNuQiHuiFuTiSheng()
        {
            return nuQiHuiFuTiSheng;
        }

        public void setDuoBiHuiFuTiSheng(float valueP)
        {
            this.duoBiHuiFuTiSheng = valueP;
        }

        public float getDuoBiHuiFuTiSheng()
        {
            return duoBiHuiFuTiSheng;
        }

        public void setJiNengHuiFuTiSheng(float valueP)
        {
            this.jiNengHuiFuTiSheng = valueP;
        }

        public float getJiNengHuiFuTiSheng()
        {
            return jiNengHuiFuTiSheng;
        }

        public void setHuoDeJinBiJiaCheng(float valueP)
        {
            this.huoDeJinBiJiaCheng = valueP;
        }

        public float getHuoDeJinBiJiaCheng()
        {
            return huoDeJinBiJiaCheng;
        }

    }
}
