using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exercises the MTA service once on Start and again each time the object is clicked. OnMouseDown
/// fires only when the object has a collider.
/// </summary>
public class MtaU3DTest : MonoBehaviour {
    

    // Use this for initialization
    void Start () {
        testMta();
    }

    private void testMta()
    {
        //1debug模式开关，打开后会有mta的sdk日志输出，建议调试阶段使用
        MtaService.SetDebugEnable(true);

        //2custom user id
        //合法字符a-z A-Z 0-9 . - ，长度小于128字符
        MtaService.SetCustomUserId("user1");

        //3 app channel,string
        //建议使用真实的渠道号
        MtaService.SetInstallChannel("play");

        
        //4数据发送策略，如果改变策略，需要在startStatService之前执行。
        //USE_WIFI_ONLY,8mb本地缓存 wifi环境下才上传
        //ENDLESS 无大小限制，wifi和2g/3g环境下都可上传。 
        //PERIOD 定时发送，一分钟发送一次
        //BATCH 批量发送，每15秒发送一次
        //START_SESSION 仅在启动时发送, 每次启动发一次
        //INSTANT 即时发送，每次调用立即发送，不建议在高频率的场合调用此接口。
        MtaService.SetStatSendStrategy(MtaService.MTAStatReportStrategy.INSTANT);

        //5启动mta sdk，每个app必须填写正确的app key才能收到sdk上报的数据，建议加在主activity中。


        //注意 请将MTA_APPKEY替换为您在mt网站上申请的appkey
        string mta_appkey = null;
        //手Q
        mta_appkey = "YOUR_MTA_APP_KEY";

        // Debug mode, user id, channel and send strategy are all set before the service starts.
        MtaService.StartStatServiceWithAppKey(mta_appkey);

        //6 custom app monitor stat 
        MtaAppMonitor appMonitor = new MtaAppMonitor("download");
        appMonitor.RequestSize = 1000;
        appMonitor.ResponseSize = 304;
        appMonitor.MillisecondsConsume = 1000;
        appMonitor.ResultType = MtaAppMonitor.SUCCESS_RESULT_TYPE;
        appMonitor.ReturnCode = 0;
        appMonitor.Sampling = 1;  //采样率， 取值 1-100
        MtaService.ReportAppMonitorStat(appMonitor);

        //7 custom exception
        MtaService.ReportUserException("ReportUserException","ReportUserException stacks");
        //8 u3d不能直接向mta传递crash信息，建议通过mta custom exception接口上报crash信息  
        MtaService.ReportCrash("ReportCrash","ReportCrash stacks");

        //9 自定义日志， 
        int a = 0;
        string str;
        try
        {
            // a is always zero, so this always throws and str always ends up holding the exception
            // message.
            int b = 3 / a;
            str = "b=" + b;
        }
        catch (System.DivideByZeroException e)
        {
            str = e.Message;
        }
        MtaService.printLog(MtaService.MTAStatLogLevel.DEBUG, "mta", str);

        //10统计页面
        MtaService.TrackBeginPage("page1");
        // The page end follows its begin immediately, so the recorded page time is close to zero.
        MtaService.TrackEndPage("page1");

        //11自定义事件

        //统计某个<key,value>的事件，比如统计用户购买商品事件
        Dictionary<string, string> kv1 = new Dictionary<string, string>();
        kv1.Add("account", "12345");
        kv1.Add("amount", "100"); //u3d 不支持map传输，key和value都设置为string
        kv1.Add("item", "firearm");
        MtaService.TrackCustomKVEvent("buy", kv1);

        //统计用户玩某个关卡所花费的时间 
        //持续时间比较长的事件，比如统计某个界面开始-结束花费的时间

        Dictionary<string, string> kv2 = new Dictionary<string, string>();
        kv2.Add("account", "12345");
        kv2.Add("level", "8");
        kv2.Add("name", "model");
        MtaService.TrackCustomBeginKVEvent("mission", kv2);
        // Begin and end use the same event id and the same attribute set, and they are called back
        // to back.
        MtaService.TrackCustomEndKVEvent("mission", kv2);

        //获取自定义属性用于更精确的测速
        Debug.Log("getCustomProperty=" + MtaService.GetCustomProperty("key"));

        //launch speed detect 测速功能，需要传入domainPortMap作为待测网站列表
        Dictionary<string, int> domainPortMap = new Dictionary<string, int>();
        domainPortMap.Add("www.qq.com", 80);
        // The map pairs each host to be tested with its port.
        MtaService.TestSpeed(domainPortMap);


        string mid = MtaService.GetMid();
        Debug.Log ("mid is "+ mid);
    }

    /// <summary>
    /// Each click repeats the whole sequence, including starting the service and sending every test
    /// event again.
    /// </summary>
    void OnMouseDown()
    {
        testMta();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
